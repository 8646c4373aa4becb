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
        private readonly BroadcasterReponseCandidate broadcaster = BroadcasterReponseCandidate.smethod_0();

        internal BroadcasterReponseCandidate method_3()
        {
            return broadcaster;
        }

        protected override void OnLoad(EventArgs e)
        {
            broadcaster.method_0();
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            broadcaster.method_1();
            base.OnFormClosed(e);
        }
    }
}
