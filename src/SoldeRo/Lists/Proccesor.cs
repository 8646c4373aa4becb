/*
 * Turns metadata tokens into runtime type and field handles, looking them up in the first module
 * of this class's assembly. The static constructor captures that module once, before either lookup
 * runs.
 */
using System;

namespace SoldeRo.Lists
{
    class Proccesor
    {
        internal static ModuleHandle moduleHandle;

        static Proccesor()
        {
            moduleHandle = typeof(Proccesor).Assembly.GetModules()[0].ModuleHandle;
        }

        /// <summary>
        /// The token must be defined in the captured module, or the runtime lookup throws.
        /// </summary>
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        /// <summary>
        /// AddModel always returns true and SortModel always false.
        /// </summary>
        internal static bool AddModel()
        {
            return true;
        }
        internal static bool SortModel()
        {
            return false;
        }
    }
}
