using Newtonsoft.Json;

namespace Launcher.Structs
{
    /// <summary>
    /// The version record of the launch data.
    /// </summary>
    internal class QueueMockStatus
    {
        private string version;

        [JsonProperty(PropertyName = "1")]
        internal string Version
        {
            get { return version; }
            set { version = value; }
        }

        internal bool IsValid()
        {
            return !string.IsNullOrEmpty(Version);
        }
    }
}
