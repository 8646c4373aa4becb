/*
 * Shows a modal message box with a single OK button. The static helpers build the dialog, center
 * it on the owner or on the screen, block in ShowDialog and dispose it on return. A left click on
 * OK or on the title bar's first button closes it, and the second button minimizes it. When the
 * form loads, OK receives a GotFocus event.
 */
using System;
using System.Windows.Forms;
using SoldeRo.Consumers;
using SoldeRo.Common;
using Launcher.Dictionaries;

namespace SoldeRo.Filter
{
    internal class AttributeConfigFilter :
        Mapper
    {
        private SoldeRo.Lists.Broadcaster titleBar;
        private Panel buttonPanel;
        private Label messageLabel;
        private FieldManagerDic okButton;

        internal static void ShowCenteredOnOwner(IWin32Window owner, string message, string caption)
        {
            using (var dialog = new AttributeConfigFilter(message, caption))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowDialog(owner);
            }
        }

        internal static void ShowCenteredOnScreen(string message, string caption)
        {
            using (var dialog = new AttributeConfigFilter(message, caption))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                dialog.ShowDialog();
            }
        }

        internal AttributeConfigFilter(string message, string caption)
        {
            InitializeComponent();

            // Caption, message and colour are set after InitializeComponent, so they replace the
            // designer values.
            Text = caption;
            messageLabel.Text = message;

            messageLabel.ForeColor = ObserverConsumer.messageTextColor;

            Load += Form_Load;

            // OK and the first title button share one close handler. No DialogResult is set, and
            // neither helper returns a result.
            okButton.MouseClick += TitleBar_CloseClick;
            titleBar.FirstButtonClick += TitleBar_CloseClick;
            titleBar.SecondButtonClick += TitleBar_MinimizeClick;
        }

        private void InitializeComponent()
        {
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(AttributeConfigFilter));
            titleBar = new SoldeRo.Lists.Broadcaster();
            buttonPanel = new System.Windows.Forms.Panel();
            okButton = new Launcher.Dictionaries.FieldManagerDic();
            messageLabel = new System.Windows.Forms.Label();
            buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            titleBar.BackColor = System.Drawing.Color.Transparent;
            titleBar.SetBackgroundImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27204)))));
            titleBar.SetFirstButtonImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27216)))));
            titleBar.SetFirstButtonHoverImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(26074)))));
            titleBar.SetFirstButtonX(348);
            titleBar.SetFirstButtonY(16);
            titleBar.Dock = System.Windows.Forms.DockStyle.Top;
            titleBar.Font = new System.Drawing.Font(ContextConsumer.smethod_0(26044), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(129));
            titleBar.SetTitleImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(26034)))));
            titleBar.SetTitleX(16);
            titleBar.SetTitleY(16);
            titleBar.Location = new System.Drawing.Point(0, 0);
            titleBar.SetSecondButtonImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(26014)))));
            titleBar.SetSecondButtonHoverImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27239)))));
            titleBar.SetSecondButtonX(326);
            titleBar.SetSecondButtonY(16);
            titleBar.Name = ContextConsumer.smethod_0(27139);
            titleBar.Size = new System.Drawing.Size(380, 49);
            titleBar.TabIndex = 1;
            // 
            // buttonPanel
            // 
            buttonPanel.BackColor = System.Drawing.Color.Transparent;
            buttonPanel.Controls.Add(okButton);
            buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 222);
            buttonPanel.Name = ContextConsumer.smethod_0(27195);
            buttonPanel.Size = new System.Drawing.Size(380, 50);
            buttonPanel.TabIndex = 3;
            // 
            // okButton
            // 
            okButton.BackColor = System.Drawing.Color.Transparent;
            okButton.SetNormalImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27184)))));
            okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            okButton.SetDisabledImage(null);
            okButton.Font = new System.Drawing.Font(ContextConsumer.smethod_0(26044), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(129));
            okButton.SetHoverImage(((System.Drawing.Bitmap)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27363)))));
            okButton.SetImageOffsetX(0);
            okButton.SetImageOffsetY(0);
            okButton.Location = new System.Drawing.Point(317, 9);
            okButton.Name = ContextConsumer.smethod_0(27215);
            okButton.Size = new System.Drawing.Size(55, 33);
            okButton.TabIndex = 1;
            // 
            // messageLabel
            // 
            messageLabel.BackColor = System.Drawing.Color.Transparent;
            messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            messageLabel.Font = new System.Drawing.Font(ContextConsumer.smethod_0(26044), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(129));
            messageLabel.ForeColor = System.Drawing.Color.FromArgb(215, 176, 165);
            messageLabel.Location = new System.Drawing.Point(0, 49);
            messageLabel.Name = ContextConsumer.smethod_0(27341);
            messageLabel.Size = new System.Drawing.Size(380, 173);
            messageLabel.TabIndex = 4;
            messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AttributeConfigFilter
            // 
            this.BackgroundImage = ((System.Drawing.Image)(componentResourceManager.GetObject(ContextConsumer.smethod_0(27157))));
            this.ClientSize = new System.Drawing.Size(380, 272);
            this.Controls.Add(messageLabel);
            this.Controls.Add(buttonPanel);
            this.Controls.Add(titleBar);
            this.Name = ContextConsumer.smethod_0(27329);
            buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void TitleBar_CloseClick(object sender, MouseEventArgs e)
        {
            // Right and middle clicks are ignored.
            if (e.Button != MouseButtons.Left)
                return;

            Close();
        }

        private void TitleBar_MinimizeClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Minimizing does not end ShowDialog, so the helper keeps blocking.
            WindowState = FormWindowState.Minimized;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // This raises the OK button's GotFocus event with the load arguments, and by itself
            // does not move keyboard focus.
            InvokeGotFocus(okButton, e);
        }

        internal static bool CreateAttribute()
        {
            return true;
        }

        internal static bool ListAttribute()
        {
            return false;
        }
    }
}
