using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SoldeRo.Bridges;
using SoldeRo.Consumers;
using SoldeRo.Lists;
using SoldeRo.Resolver;
using SoldeRo.Serialization;
using Launcher.Annotations;
using Launcher.Attributes;
using Launcher.Classes;
using Launcher.Exceptions;
using Launcher.Templates;

namespace SoldeRo.Candidates
{
    /// <summary>
    /// The main window: the servers of the launch data, the launch arguments, the prepare box and
    /// the start button, with the status and progress of a launch.
    /// </summary>
    internal class Configuration : Reponse
    {
        private Broadcaster titleBar;
        private ValInstanceTemplate serverBox;
        private GetterSingletonBridge argumentsBox;
        private DescriptorIndexerClass prepareBox;
        private AccountIdentifierResolver startButton;
        private ProgressBar progressBar;
        private Label statusLabel;
        private IssuerIdentifierResolver notice;

        /// <summary>
        /// One entry per drop-down item: the settings and the index of its server.
        /// </summary>
        private readonly List<KeyValuePair<TestReponseAnnotation, int>> servers;

        internal Configuration()
        {
            InitializeComponent();
            servers = new List<KeyValuePair<TestReponseAnnotation, int>>();
            foreach (TestReponseAnnotation settings in Method.GetInstance().GetLaunchData().PrintParameter)
            {
                for (int i = 0; i < settings.CountParameter.Count; i++)
                {
                    servers.Add(new KeyValuePair<TestReponseAnnotation, int>(settings, i));
                    serverBox.AddItem(settings.CloneParameter + " - " + settings.CountParameter[i].RestartMethod);
                }
            }
            statusLabel.ForeColor = ObserverConsumer.messageTextColor;
            notice = new IssuerIdentifierResolver(this, new Rectangle(0, 50, 650, 60));
            startButton.InsertIdentifier += StartButton_Click;
            titleBar.FirstButtonClick += TitleBar_CloseClick;
            titleBar.SecondButtonClick += TitleBar_MinimizeClick;
        }

        private void InitializeComponent()
        {
            var componentResourceManager = new ComponentResourceManager(typeof(Configuration));
            titleBar = new Broadcaster();
            serverBox = new ValInstanceTemplate();
            argumentsBox = new GetterSingletonBridge();
            prepareBox = new DescriptorIndexerClass();
            startButton = new AccountIdentifierResolver();
            progressBar = new ProgressBar();
            statusLabel = new Label();
            SuspendLayout();
            titleBar.BackColor = Color.Transparent;
            titleBar.SetTitleImage((Bitmap)componentResourceManager.GetObject("titleBar.Background"));
            titleBar.SetFirstButtonImage((Bitmap)componentResourceManager.GetObject("titleBar.Close"));
            titleBar.SetFirstButtonHoverImage((Bitmap)componentResourceManager.GetObject("titleBar.CloseHover"));
            titleBar.SetSecondButtonImage((Bitmap)componentResourceManager.GetObject("titleBar.Minimize"));
            titleBar.SetSecondButtonHoverImage((Bitmap)componentResourceManager.GetObject("titleBar.MinimizeHover"));
            titleBar.Dock = DockStyle.Top;
            titleBar.Name = "titleBar";
            titleBar.Size = new Size(650, 50);
            serverBox.SetArrowFrames((Bitmap)componentResourceManager.GetObject("serverBox.Arrow"));
            serverBox.Location = new Point(30, 80);
            serverBox.Name = "serverBox";
            serverBox.Size = new Size(300, 30);
            argumentsBox.Location = new Point(30, 130);
            argumentsBox.Name = "argumentsBox";
            argumentsBox.Size = new Size(300, 30);
            prepareBox.SetBoxImage((Bitmap)componentResourceManager.GetObject("prepareBox.Box"));
            prepareBox.SetCheckImage((Bitmap)componentResourceManager.GetObject("prepareBox.Check"));
            prepareBox.Location = new Point(30, 180);
            prepareBox.Name = "prepareBox";
            startButton.SetNormalImage((Bitmap)componentResourceManager.GetObject("startButton.Back"));
            startButton.VerifyIdentifier((Bitmap)componentResourceManager.GetObject("startButton.Button"));
            startButton.UpdateIdentifier((Bitmap)componentResourceManager.GetObject("startButton.ButtonHover"));
            startButton.Location = new Point(30, 220);
            startButton.Name = "startButton";
            progressBar.Location = new Point(30, 300);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(590, 20);
            statusLabel.BackColor = Color.Transparent;
            statusLabel.Location = new Point(30, 330);
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new Size(590, 40);
            BackColor = Color.FromArgb(39, 43, 52);
            ClientSize = new Size(650, 400);
            Controls.Add(statusLabel);
            Controls.Add(progressBar);
            Controls.Add(startButton);
            Controls.Add(prepareBox);
            Controls.Add(argumentsBox);
            Controls.Add(serverBox);
            Controls.Add(titleBar);
            Name = "Configuration";
            ResumeLayout(false);
        }

        /// <summary>
        /// Starts a launch for the chosen server. While one runs, a notice says so instead.
        /// </summary>
        private void StartButton_Click(AccountIdentifierResolver sender, Launcher.Dictionaries.FieldManagerDic button, MouseEventArgs e)
        {
            int index = serverBox.GetSelectedIndex();
            if (index < 0)
            {
                return;
            }
            KeyValuePair<TestReponseAnnotation, int> server = servers[index];
            if (!CandidateWatcherException.Create(this, server.Key, argumentsBox.GetInputText(), prepareBox.IsChecked(), server.Value).Launch())
            {
                notice.TryShow(statusLabel.Text, 3);
            }
        }

        private void TitleBar_CloseClick(object sender, MouseEventArgs e)
        {
            Close();
        }

        private void TitleBar_MinimizeClick(object sender, MouseEventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        internal override void SetStatus(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(SetStatus), text);
                return;
            }
            statusLabel.Text = text;
        }

        internal override void SetProgress(int value, int maximum)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int, int>(SetProgress), value, maximum);
                return;
            }
            progressBar.Style = maximum == 0 ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
            progressBar.Maximum = Math.Max(maximum, 1);
            progressBar.Value = Math.Max(0, Math.Min(value, progressBar.Maximum));
        }

        /// <summary>
        /// While a launch runs, the controls take no input.
        /// </summary>
        internal override void OnLaunchStarted()
        {
            ToggleControls(false);
        }

        internal override void OnLaunchEnded()
        {
            ToggleControls(true);
        }

        private void ToggleControls(bool enabled)
        {
            serverBox.toggle_ui(enabled);
            argumentsBox.toggle_ui(enabled);
            prepareBox.toggle_ui(enabled);
            startButton.toggle_ui(enabled);
        }
    }
}
