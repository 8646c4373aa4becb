using SoldeRo.Common;
using SoldeRo.Pools;

namespace Launcher.Classes
{
    /// <summary>
    /// One start-up step: it shows its form, then tells whether the next step runs.
    /// </summary>
    internal abstract class SchemaIndexerClass
    {
        protected abstract Mapper CreateForm();

        internal abstract bool ShouldContinue();

        internal void ShowForm()
        {
            ServiceConfigurationPool.GetInstance().ShowForm(CreateForm());
        }
    }
}
