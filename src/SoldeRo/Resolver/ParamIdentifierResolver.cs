/*
 * Shows a modal OK/Cancel confirmation dialog. Both Confirm overloads build it, center it on the
 * owner or on the screen, and return true only when ShowDialog yields OK. A left click on OK sets
 * OK and closes. Cancel or the title bar's first button sets Cancel and closes, and the second
 * title button minimizes. Closing any other way leaves a result other than OK, so Confirm returns
 * false.
 */
using System;
using System.Windows.Forms;
using SoldeRo.Consumers;
using SoldeRo.Lists;
using SoldeRo.Common;
using Launcher.Dictionaries;

namespace SoldeRo.Resolver
{
    internal class ParamIdentifierResolver :
        Mapper
    {
        private Panel buttonPanel;
        private Launcher.Dictionaries.FieldManagerDic okButton;
        private Launcher.Dictionaries.FieldManagerDic cancelButton;
        private Broadcaster titleBar;
        private Label messageLabel;

        internal static bool Confirm(IWin32Window owner, string message, string caption)
        {
            using (var dialog = new ParamIdentifierResolver(message, caption))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                // The result is compared before using disposes the dialog.
                return dialog.ShowDialog(owner) == DialogResult.OK;
            }
        }

        internal static bool Confirm(string message, string caption)
        {
            using (var dialog = new ParamIdentifierResolver(message, caption))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                return dialog.ShowDialog() == DialogResult.OK;
            }
        }

        internal ParamIdentifierResolver(string message, string caption)
        {
            InitializeComponent();
            Icon = ObserverConsumer.appIcon;
            Text = caption;

            messageLabel.Text = message;
            messageLabel.ForeColor = ObserverConsumer.messageTextColor;

            Load += Form_Load;

            // Only OK has its own handler. Cancel and the first title button share
            // TitleBar_CloseClick and both report Cancel.
            okButton.MouseClick += OkButton_MouseClick;
            cancelButton.MouseClick += TitleBar_CloseClick;
            titleBar.FirstButtonClick += TitleBar_CloseClick;
            titleBar.SecondButtonClick += TitleBar_MinimizeClick;
        }

        private void InitializeComponent()
        {
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ParamIdentifierResolver));
            titleBar = new SoldeRo.Lists.Broadcaster();
            buttonPanel = new System.Windows.Forms.Panel();
            cancelButton = new Launcher.Dictionaries.FieldManagerDic();
            okButton = new Launcher.Dictionaries.FieldManagerDic();
            messageLabel = new System.Windows.Forms.Label();
            buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            titleBar.BackColor = System.Drawing.Color.Transparent;
            titleBar.SetBackgroundImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27273)))));
            titleBar.SetFirstButtonImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27519)))));
            titleBar.SetFirstButtonHoverImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27285)))));
            titleBar.SetFirstButtonX(348);
            titleBar.SetFirstButtonY(16);
            titleBar.Dock = System.Windows.Forms.DockStyle.Top;
            titleBar.Font = new System.Drawing.Font(ContextConsumer.smethod_0(27435), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(129));
            titleBar.SetTitleImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27487)))));
            titleBar.SetTitleX(16);
            titleBar.SetTitleY(16);
            titleBar.Location = new System.Drawing.Point(0, 0);
            titleBar.SetSecondButtonImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27399)))));
            titleBar.SetSecondButtonHoverImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27581)))));
            titleBar.SetSecondButtonX(326);
            titleBar.SetSecondButtonY(16);
            titleBar.Name = ContextConsumer.smethod_0(27525);
            titleBar.Size = new System.Drawing.Size(380, 49);
            titleBar.TabIndex = 2;
            // 
            // buttonPanel
            // 
            buttonPanel.BackColor = System.Drawing.Color.Transparent;
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(okButton);
            buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 222);
            buttonPanel.Name = ContextConsumer.smethod_0(27556);
            buttonPanel.Size = new System.Drawing.Size(380, 50);
            buttonPanel.TabIndex = 4;
            // 
            // cancelButton
            // 
            cancelButton.BackColor = System.Drawing.Color.Transparent;
            cancelButton.SetNormalImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27609)))));
            cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            cancelButton.SetDisabledImage(null);
            cancelButton.Font = new System.Drawing.Font(ContextConsumer.smethod_0(27435), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(129));
            cancelButton.SetHoverImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27449)))));
            cancelButton.SetImageOffsetX(0);
            cancelButton.SetImageOffsetY(0);
            cancelButton.Location = new System.Drawing.Point(317, 9);
            cancelButton.Name = ContextConsumer.smethod_0(27628);
            cancelButton.Size = new System.Drawing.Size(55, 33);
            cancelButton.TabIndex = 2;
            // 
            // okButton
            // 
            okButton.BackColor = System.Drawing.Color.Transparent;
            okButton.SetNormalImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27348)))));
            okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            okButton.SetDisabledImage(null);
            okButton.Font = new System.Drawing.Font(ContextConsumer.smethod_0(27435), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(129));
            okButton.SetHoverImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27599)))));
            okButton.SetImageOffsetX(0);
            okButton.SetImageOffsetY(0);
            okButton.Location = new System.Drawing.Point(256, 9);
            okButton.Name = ContextConsumer.smethod_0(27462);
            okButton.Size = new System.Drawing.Size(55, 33);
            okButton.TabIndex = 1;
            // 
            // messageLabel
            // 
            messageLabel.BackColor = System.Drawing.Color.Transparent;
            messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            messageLabel.ForeColor = System.Drawing.Color.FromArgb(215, 176, 165);
            messageLabel.Location = new System.Drawing.Point(0, 49);
            messageLabel.Name = ContextConsumer.smethod_0(27317);
            messageLabel.Size = new System.Drawing.Size(380, 173);
            messageLabel.TabIndex = 5;
            messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ParamIdentifierResolver
            // 
            this.BackgroundImage = ((System.Drawing.Image)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27617))));
            this.ClientSize = new System.Drawing.Size(380, 272);
            this.Controls.Add(messageLabel);
            this.Controls.Add(buttonPanel);
            this.Controls.Add(titleBar);
            this.Name = ContextConsumer.smethod_0(27303);
            buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void OkButton_MouseClick(object sender, MouseEventArgs e)
        {
            // Only left clicks confirm, and other buttons leave the dialog open.
            if (e.Button != MouseButtons.Left)
                return;

            // ShowDialog returns this value to both Confirm overloads.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void TitleBar_CloseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // On a modal form, setting DialogResult already ends ShowDialog, and Close is called
            // as well.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void TitleBar_MinimizeClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Minimizing does not end ShowDialog, so Confirm keeps waiting for an answer.
            WindowState = FormWindowState.Minimized;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // This raises GotFocus on OK once the form loads, without moving keyboard focus
            // itself.
            InvokeGotFocus(okButton, e);
        }

        internal static bool RegisterAttribute()
        {
            return true;
        }

        internal static bool OrderAttribute()
        {
            return false;
        }
    }
}
