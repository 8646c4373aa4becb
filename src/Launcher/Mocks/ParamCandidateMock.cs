/*
 * A value type holding two integers, each zero when default-constructed.
 */
namespace Launcher.Mocks
{
    struct ParamCandidateMock
    {
        public int int_0;
        public int int_1;
    }
}
