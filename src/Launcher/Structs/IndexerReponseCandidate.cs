using System.IO;
using SoldeRo.Filter;

namespace Launcher.Structs
{
    /// <summary>
    /// Follows a started client: its process id goes into the file at path, and a watcher waits
    /// for its loading window.
    /// </summary>
    internal class IndexerReponseCandidate
    {
        private readonly string path;

        internal IndexerReponseCandidate(string path)
        {
            this.path = path;
        }

        internal void OnClientStarted(int processId)
        {
            File.WriteAllText(path, processId.ToString());
            new Adapter().Start();
        }
    }
}
