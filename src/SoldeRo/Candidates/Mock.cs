/*
 * Final step of the launcher sequence: its form is a new Configuration cast to Mapper, and
 * ShouldContinue returns false, so no later step runs.
 */
using SoldeRo.Common;
using Launcher.Classes;
using Launcher.Exceptions;

namespace SoldeRo.Candidates
{
    internal class Mock : SchemaIndexerClass
    {
        internal static Mock Create()
        {
            return new Mock();
        }

        private Mock()
        {
        }

        protected override Mapper CreateForm()
        {
            return (Mapper)new Configuration();
        }

        internal override bool ShouldContinue()
        {
            return false;
        }
    }
}
