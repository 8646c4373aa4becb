/*
 * Implements a message filter that, once Register adds it to the application's filter chain,
 * raises MouseMoved for each mouse-move message. SuspendUntilClosing mutes it until the given form
 * starts closing. Event subscriptions are updated without locks through a compare-exchange loop.
 * PreFilterMessage always returns false, so no message is ever consumed.
 */
using System;
using System.Windows.Forms;

namespace SoldeRo.Candidates
{
    /// <summary>
    /// Observes window messages for the whole application and raises MouseMoved on each
    /// WM_MOUSEMOVE (0x200).
    /// </summary>
    internal class BroadcasterReponseCandidate : IMessageFilter
    {
        /// <summary>
        /// Holds the combined handler delegate, which is null while nothing is subscribed.
        /// </summary>
        private Action mouseMoved;
        private bool isSuspended;

        internal static BroadcasterReponseCandidate Create()
        {
            return new BroadcasterReponseCandidate();
        }

        internal event Action MouseMoved
        {
            add
            {
                var action = mouseMoved;

                // The loop builds the new delegate from a snapshot and stores it only if the field
                // still equals that snapshot. Otherwise it retries with the value CompareExchange
                // returned, so concurrent subscriptions are not lost.
                while (true)
                {
                    var comparand = action;
                    var value2 = (Action)Delegate.Combine(comparand, value);
                    action = System.Threading.Interlocked.CompareExchange(ref mouseMoved, value2, comparand);
                    if (action == comparand)
                        return;
                }
            }
            remove
            {
                var action = mouseMoved;

                while (true)
                {
                    var comparand = action;
                    // This uses the same retry loop as add. Removing a handler that was never
                    // added leaves the delegate unchanged.
                    var value2 = (Action)Delegate.Remove(comparand, value);
                    action = System.Threading.Interlocked.CompareExchange(ref mouseMoved, value2, comparand);
                    if (action == comparand)
                        return;
                }
            }
        }

        private BroadcasterReponseCandidate()
        {
            isSuspended = false;
        }

        internal void Register()
        {
            // Until this runs, PreFilterMessage is never called and MouseMoved never fires.
            Application.AddMessageFilter(this);
        }

        internal void Unregister()
        {
            Application.RemoveMessageFilter(this);
        }

        internal void SuspendUntilClosing(Form form)
        {
            // The flag clears when this form raises FormClosing, before the form has actually
            // finished closing.
            form.FormClosing += Form_FormClosing;

            isSuspended = true;
        }

        public bool PreFilterMessage(ref Message m)
        {
            // While suspended, every message passes through without raising the event.
            if (isSuspended)
                return false;

            switch (m.Msg)
            {
                case 0x200:
                    if (mouseMoved != null)
                        mouseMoved();

                    break;
            }

            // Returning false lets every message, mouse moves included, continue to its target.
            return false;
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Raising MouseMoved resumes here, and the handler stays attached to the form.
            isSuspended = false;
        }

        internal static bool CollectAttribute()
        {
            return true;
        }

        internal static bool ReflectAttribute()
        {
            return false;
        }
    }
}
