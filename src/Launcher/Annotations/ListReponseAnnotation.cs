/*
 * Shows a small wait window with a logo, an animated progress strip and a status label while a
 * piece of work runs. The constructor stores the work delegate and its arguments and starts the
 * animation. When the form is first shown, the work goes to RunInBackground together with
 * CloseForm. SetStatus and ShowError can be called from any thread because they marshal onto the
 * UI thread, and closing the form stops the animation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SoldeRo.Consumers;
using SoldeRo.Serialization;
using SoldeRo.Common;
using Launcher.Templates;

namespace Launcher.Annotations
{
    internal class ListReponseAnnotation :
        Mapper
    {
        private Action<CollectionInstanceTemplate> work;
        private Panel contentPanel;
        private Panel logoPanel;
        private Watcher waitProgress;
        private Label statusLabel;
        private object[] workArgs;

        internal ListReponseAnnotation(Action<CollectionInstanceTemplate> action, object[] args)
        {
            InitializeComponent();

            // This replaces the fixed colour set in InitializeComponent, so the status text uses
            // the shared message colour.
            statusLabel.ForeColor = ObserverConsumer.messageTextColor;

            work = action;
            workArgs = args;

            // The animation already runs before the form is shown, and Form_Shown starts it a
            // second time.
            StartWaitAnimation();

            FormClosing += Form_FormClosing;
            Shown += Form_Shown;
        }

        private void InitializeComponent()
        {
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SoldeRo.Filter.ProductConfigFilter));
            contentPanel = new System.Windows.Forms.Panel();
            logoPanel = new System.Windows.Forms.Panel();
            waitProgress = new Watcher();
            statusLabel = new System.Windows.Forms.Label();
            contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.BackColor = System.Drawing.Color.FromArgb(39, 43, 52);
            contentPanel.Controls.Add(logoPanel);
            contentPanel.Controls.Add(waitProgress);
            contentPanel.Controls.Add(statusLabel);
            contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            contentPanel.Location = new System.Drawing.Point(0, 0);
            contentPanel.Name = ContextConsumer.smethod_0(26101);
            contentPanel.Size = new System.Drawing.Size(320, 180);
            contentPanel.TabIndex = 11;
            // 
            // logoPanel
            // 
            logoPanel.BackgroundImage = ((System.Drawing.Image)(componentResourceManager.GetObject(ContextConsumer.smethod_0(25886))));
            logoPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            logoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            logoPanel.Location = new System.Drawing.Point(0, 0);
            logoPanel.Name = ContextConsumer.smethod_0(26051);
            logoPanel.Size = new System.Drawing.Size(320, 95);
            logoPanel.TabIndex = 27;
            // 
            // waitProgress
            // 
            waitProgress.BackColor = System.Drawing.Color.Transparent;
            waitProgress.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            waitProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            waitProgress.Font = new System.Drawing.Font(ContextConsumer.smethod_0(25905), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(129));
            waitProgress.Location = new System.Drawing.Point(0, 95);
            waitProgress.Name = ContextConsumer.smethod_0(25863);
            waitProgress.LogoutSingleton(136);
            waitProgress.AwakeSingleton(0);
            waitProgress.OrderSingleton(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(25896)))));
            waitProgress.ResolveSingleton(43);
            waitProgress.CalcSingleton(10);
            waitProgress.Size = new System.Drawing.Size(320, 43);
            waitProgress.TabIndex = 26;
            // 
            // statusLabel
            // 
            statusLabel.BackColor = System.Drawing.Color.Transparent;
            statusLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            statusLabel.ForeColor = System.Drawing.Color.FromArgb(215, 176, 165);
            statusLabel.Location = new System.Drawing.Point(0, 138);
            statusLabel.Name = ContextConsumer.smethod_0(26081);
            statusLabel.Size = new System.Drawing.Size(320, 42);
            statusLabel.TabIndex = 25;
            statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ListReponseAnnotation
            // 
            this.ClientSize = new System.Drawing.Size(320, 180);
            this.Controls.Add(contentPanel);
            this.Name = ContextConsumer.smethod_0(26098);
            contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal void SetStatus(string text)
        {
            // A call from another thread re-enters this method on the UI thread through Invoke and
            // returns, so only the UI thread writes the label.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(SetStatus), text);
                return;
            }

            statusLabel.Text = text;
        }

        internal void ShowError(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(ShowError), text);
                return;
            }

            // By this point the call is on the UI thread, so the label is updated first and then
            // the same text and this form are passed to the shared instance's ShowError.
            SetStatus(text);
            Attributes.Method.GetInstance().ShowError(text, this);
        }

        internal void StartWaitAnimation()
        {
            waitProgress.StartAnimation();
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            waitProgress.StopAnimation();
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // With null work nothing is started, CloseForm is never handed over, and the form
            // stays open with the animation running.
            if (work != null)
            {
                StartWaitAnimation();

                // CloseForm is the only code in this class that closes the form, and it is passed
                // along with the stored delegate and arguments.
                RunInBackground(work, workArgs, CloseForm, 5, 500);
            }
        }

        private void CloseForm()
        {
            Close();
        }

        internal static bool PublishAttribute()
        {
            return true;
        }

        internal static bool SetupAttribute()
        {
            return false;
        }
    }
}
