using SoldeRo.Serialization;

namespace Launcher.Attributes
{
    class Method : SoldeRo.Candidates.ManagerReponseCandidate
    {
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
        internal HelperMethodDeSerializer ViewParameter()
        {
            return deserializer;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void InvokeParameter(HelperMethodDeSerializer value)
        {
            deserializer = value;
        }

        private Method()
        {
            InvokeParameter(null);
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

        private HelperMethodDeSerializer deserializer ;
    }
}
