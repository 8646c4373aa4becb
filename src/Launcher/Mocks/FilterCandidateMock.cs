/*
 * Provides a base user control that runs a one-time hook on its first runtime Load and can be
 * switched on or off from any thread. Subclasses override on_first_load and on_toggle_action.
 * toggle_ui, on the UI thread, stores the flag, calls the toggle hook and then repaints, so the
 * hook sees the new state before the redraw.
 */
namespace Launcher.Mocks
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class FilterCandidateMock : UserControl
    {
        /// <summary>
        /// Starts true and is cleared on the first Load, so on_first_load runs at most once even if
        /// Load is raised again.
        /// </summary>
        private bool firstLoadPending;
        private bool uiEnabled;
        private IContainer components;

        public FilterCandidateMock()
        {
            this.InitializeComponent();
            base.DoubleBuffered = true;
            this.uiEnabled = true;
            this.firstLoadPending = true;
            base.Load += new EventHandler(this.FxToggleUI_Load);
        }

        private void FxToggleUI_Load(object sender, EventArgs e)
        {
            // In the designer the hook is skipped and the flag stays set.
            if (!this.DesignMode && this.firstLoadPending)
            {
                this.firstLoadPending = false;
                this.on_first_load();
            }
        }

        protected virtual void on_first_load()
        {
        }

        public virtual void toggle_ui(bool enabled)
        {
            if (!this.InvokeRequired)
            {
                this.uiEnabled = enabled;
                this.on_toggle_action(enabled);
                this.invoke_refresh();
            }
            else
            {
                // Invoke blocks until the UI thread has run toggle_ui, so the caller returns only
                // after the state is applied.
                this.Invoke(new Action<bool>(this.toggle_ui), new object[] { enabled });
            }
        }

        protected void invoke_refresh()
        {
            if (!this.InvokeRequired)
            {
                base.Refresh();
            }
            else
            {
                this.Invoke(new Action(this.invoke_refresh));
            }
        }

        protected virtual void on_toggle_action(bool enabled)
        {
        }

        /// <summary>
        /// Reports the flag last stored by toggle_ui; it is true from construction.
        /// </summary>
        internal bool IsUIEnabled() => 
            this.uiEnabled;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = new System.Drawing.Font(SoldeRo.Consumers.ContextConsumer.smethod_0(0x6da0), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0x81);
            this.Name = SoldeRo.Consumers.ContextConsumer.smethod_0(0x6db6);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Returns a constant true and reads no state.
        /// </summary>
        internal static bool CompareWrapper()
        {
            return true;
        }

        /// <summary>
        /// Returns a constant false and reads no state.
        /// </summary>
        internal static bool ResolveWrapper()
        {
            return false;
        }
    }
}
