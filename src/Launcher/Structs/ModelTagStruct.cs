using System;
using System.IO;
using Newtonsoft.Json;
using Launcher.Annotations;
using Launcher.Wrappers;
using SoldeRo.Resolver;

namespace Launcher.Structs
{
    /// <summary>
    /// One file of the launch data: its name in the game folder ("1"), its download URL ("2") and
    /// its mode ("3", a name of TestReponseAnnotation.T).
    /// </summary>
    internal class ModelTagStruct : ComposerIdentifierResolver
    {
        private string postMethod;

        private string findMethod;

        private string setupMethod;

        [JsonProperty(PropertyName = "1")]
        internal string PostMethod
        {
            get { return postMethod; }
            set { postMethod = value; }
        }

        [JsonProperty(PropertyName = "2")]
        internal string FindMethod
        {
            get { return findMethod; }
            set { findMethod = value; }
        }

        [JsonProperty(PropertyName = "3")]
        internal string SetupMethod
        {
            get { return setupMethod; }
            set { setupMethod = value; }
        }

        /// <summary>
        /// The game folder.
        /// </summary>
        internal override string GetFolder()
        {
            return Map.GetGamePath();
        }

        internal override string GetLocalPath()
        {
            return Path.Combine(GetFolder(), PostMethod);
        }

        /// <summary>
        /// Deletes the local file when it is there.
        /// </summary>
        internal void DeleteLocalFile()
        {
            string path = GetLocalPath();
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// An unknown or missing mode counts as DEFAULT.
        /// </summary>
        internal TestReponseAnnotation.T GetMode()
        {
            TestReponseAnnotation.T mode;
            return Enum.TryParse(SetupMethod, true, out mode) ? mode : TestReponseAnnotation.T.DEFAULT;
        }

        internal bool IsValid()
        {
            return !string.IsNullOrEmpty(PostMethod);
        }

        internal int GetModeValue()
        {
            return (int)GetMode();
        }
    }
}
