using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SoldeRo.Candidates;
using SoldeRo.Consumers;
using Launcher.Templates;

namespace SoldeRo.Common
{
    /// <summary>
    /// Base of the skinned forms: a borderless window that reports mouse moves through its
    /// BroadcasterReponseCandidate, lets overlays paint through AfterPaint and runs work off the
    /// UI thread.
    /// </summary>
    internal class Mapper : Form
    {
        private readonly BroadcasterReponseCandidate broadcaster;

        private bool isRegistered;

        private Thread worker;

        internal event Action<PaintEventArgs> AfterPaint;

        internal Mapper()
        {
            broadcaster = BroadcasterReponseCandidate.Create();
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            if (ObserverConsumer.appIcon != null)
            {
                Icon = ObserverConsumer.appIcon;
            }
        }

        internal BroadcasterReponseCandidate GetBroadcaster()
        {
            return broadcaster;
        }

        /// <summary>
        /// True while the broadcaster is registered, from Load until the form is closed.
        /// </summary>
        internal bool IsFilterRegistered()
        {
            return isRegistered;
        }

        internal void InvalidateArea(Rectangle area)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<Rectangle>(InvalidateArea), area);
                return;
            }
            Invalidate(area, true);
        }

        /// <summary>
        /// Runs work on its own thread, then hands done to the UI thread, waiting up to tries times
        /// delay ms for the window handle. Returns false while an earlier work still runs.
        /// </summary>
        internal bool RunInBackground(Action<CollectionInstanceTemplate> work, object[] args, Action done, int tries, int delay)
        {
            if (worker != null && worker.IsAlive)
            {
                return false;
            }
            worker = new Thread(() =>
            {
                work(new CollectionInstanceTemplate(args));
                for (int i = 0; i < tries; i++)
                {
                    if (IsHandleCreated)
                    {
                        BeginInvoke(done);
                        return;
                    }
                    Thread.Sleep(delay);
                }
            });
            worker.IsBackground = true;
            worker.Start();
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            broadcaster.Register();
            isRegistered = true;
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (isRegistered)
            {
                broadcaster.Unregister();
                isRegistered = false;
            }
            base.OnFormClosed(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            AfterPaint?.Invoke(e);
        }
    }
}
