// Stand-in for the program's hidden-string helper. It does not hold or decode the real strings:
// every text, resource, pipe, file and registry name that the code asks for is the number itself.
namespace SoldeRo.Consumers
{
    internal static class ContextConsumer
    {
        internal static string smethod_0(int id)
        {
            return id.ToString();
        }
    }
}
