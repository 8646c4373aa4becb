/*
 * Holds one lazily created Method instance and the launch data it carries, which other code reads
 * through GetLaunchData.
 */
using SoldeRo.Serialization;

namespace Launcher.Attributes
{
    class Method : SoldeRo.Candidates.ManagerReponseCandidate
    {
        /// <summary>
        /// Creates the instance on the first call and returns the same one afterwards, until
        /// ReleaseInstance clears it so the next call builds a fresh one.
        /// </summary>
        internal static Method GetInstance()
        {
            if (instance == null)
            {
                instance = new Method();
            }

            return instance;
        }

        internal static void ReleaseInstance()
        {
            if (instance != null)
            {
                instance.Release();
                instance = null;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal HelperMethodDeSerializer GetLaunchData()
        {
            return launchData;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetLaunchData(HelperMethodDeSerializer value)
        {
            launchData = value;
        }

        /// <summary>
        /// Launch data starts as null, so it must be set before Config is first used, because
        /// Config's static constructor and ReadClientConfig both dereference it.
        /// </summary>
        private Method()
        {
            SetLaunchData(null);
        }

        private void Release()
        {
        }

        internal static bool DefineAttribute()
        {
            return true;
        }

        internal static bool UpdateAttribute()
        {
            return false;
        }

        private static Method instance;

        private HelperMethodDeSerializer launchData ;
    }
}
