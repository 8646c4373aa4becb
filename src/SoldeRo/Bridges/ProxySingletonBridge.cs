using System;
using System.Windows.Forms;
using SoldeRo.Candidates;

namespace SoldeRo.Bridges
{
    /// <summary>
    /// A plain form that reports mouse moves to its controls through a BroadcasterReponseCandidate.
    /// </summary>
    internal class ProxySingletonBridge : Form
    {
        private readonly BroadcasterReponseCandidate broadcaster = BroadcasterReponseCandidate.Create();

        internal BroadcasterReponseCandidate GetBroadcaster()
        {
            return broadcaster;
        }

        protected override void OnLoad(EventArgs e)
        {
            broadcaster.Register();
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            broadcaster.Unregister();
            base.OnFormClosed(e);
        }
    }
}
