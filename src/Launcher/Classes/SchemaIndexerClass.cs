using SoldeRo.Common;
using SoldeRo.Pools;

namespace Launcher.Classes
{
    /// <summary>
    /// One start-up step: it shows its form, then tells whether the next step runs.
    /// </summary>
    internal abstract class SchemaIndexerClass
    {
        protected abstract Mapper vmethod_0();

        internal abstract bool vmethod_1();

        internal void method_0()
        {
            ServiceConfigurationPool.smethod_0().method_2(vmethod_0());
        }
    }
}
