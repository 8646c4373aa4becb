/*
 * Defines an attribute that may be placed many times on most kinds of code element, each instance
 * carrying three boolean switches and one text setting. Each setting is read and written through a
 * pair of methods rather than properties. Two static helpers return fixed booleans.
 */
using System;

namespace SoldeRo.Candidates
{
    /// <summary>
    /// Because Inherited is false, reflection on a derived class does not report this attribute
    /// from its base. AllowMultiple lets one target carry several instances with different
    /// settings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly
                  | AttributeTargets.Class
                  | AttributeTargets.Struct
                  | AttributeTargets.Enum
                  | AttributeTargets.Method
                  | AttributeTargets.Property
                  | AttributeTargets.Field
                  | AttributeTargets.Event
                  | AttributeTargets.Interface
                  | AttributeTargets.Parameter
                  | AttributeTargets.Delegate,
                  AllowMultiple = true,
                  Inherited = false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    sealed class TagReponseCandidate
        : Attribute
    {
        /// <summary>
        /// All three switches start true, so a getter reports true until its setter is called.
        /// </summary>
        private bool applyToMembers = true;
        private bool exclude = true;
        private bool strip = true;
        private string feature = "";

        /// <summary>
        /// Paired with ForgotConfiguration; both work on applyToMembers.
        /// </summary>
        public bool AssetConfiguration()
        {
            return applyToMembers;
        }
        public void ForgotConfiguration(bool value)
        {
            applyToMembers = value;
        }
        /// <summary>
        /// Paired with PrepareConfiguration over the exclude switch.
        /// </summary>
        public bool DefineConfiguration()
        {
            return exclude;
        }
        public void PrepareConfiguration(bool value)
        {
            exclude = value;
        }
        /// <summary>
        /// Paired with PublishConfiguration, which stores any string, null included, without
        /// checking it.
        /// </summary>
        public string DisableConfiguration()
        {
            return feature;
        }
        public void PublishConfiguration(string value)
        {
            feature = value;
        }
        /// <summary>
        /// Paired with ComputeConfiguration over the strip switch.
        /// </summary>
        public bool CreateConfiguration()
        {
            return strip;
        }
        public void ComputeConfiguration(bool value)
        {
            strip = value;
        }
        /// <summary>
        /// ResetModel always returns true and StopModel always false, whatever the instance state.
        /// </summary>
        internal static bool ResetModel()
        {
            return true;
        }
        internal static bool StopModel()
        {
            return false;
        }
    }
}
