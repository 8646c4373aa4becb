namespace SoldeRo.Consumers.Parameter
{
    /// <summary>
    /// Created by Config; Config reads nothing from it.
    /// </summary>
    internal class Reader
    {
    }
}
