/*
 * Draws a title bar with a background bitmap, a title bitmap and two image buttons, and lets the
 * user drag the parent form by pressing on the bar. The getter and setter pairs store positions
 * and images; title and background changes repaint the bar, while button positions move the child
 * controls directly. A left click on either button is re-raised through the FirstButtonClick or
 * SecondButtonClick event. Enable and disable calls from the base class are passed to both
 * buttons. Dragging stays off until the first runtime Load has run.
 */
namespace SoldeRo.Lists
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Launcher.Dictionaries;
    using Launcher.Mocks;
    using Launcher.Templates;

    public class Broadcaster : FilterCandidateMock
    {
        /// <summary>
        /// Set in the constructor and cleared by on_first_load, so OnMouseDown starts no drag
        /// before the control has loaded.
        /// </summary>
        private bool loading;
        private Bitmap backgroundImage;
        private Bitmap titleImage;
        private FieldManagerDic firstButton;
        private Point titleLocation;
        private Point firstButtonLocation;
        private FieldManagerDic secondButton;
        private Point secondButtonLocation;

        /// <summary>
        /// InitializeComponent must run before the MouseClick subscriptions, because it creates
        /// both buttons. The stored location fields start at (0,0) and are not read from the
        /// designer positions, so the button getters return 0 until a setter is called.
        /// </summary>
        public Broadcaster()
        {
            InitializeComponent();
            this.titleLocation = new Point(0, 0);
            this.firstButtonLocation = new Point(0, 0);
            this.secondButtonLocation = new Point(0, 0);
            this.loading = true;
            base.Paint += new PaintEventHandler(this.FxTitleBar_Paint);
            this.secondButton.MouseClick += new MouseEventHandler(this.secondButton_MouseClick);
            this.firstButton.MouseClick += new MouseEventHandler(this.firstButton_MouseClick);
        }

        public event MouseEventHandler FirstButtonClick;

        public event MouseEventHandler SecondButtonClick;

        /// <summary>
        /// Both buttons are 16x16 at y 16, the first at x 619 and the second at x 597, on a 650x50
        /// bar. The second is added to Controls first.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Broadcaster));
            this.firstButton = new FieldManagerDic();
            this.secondButton = new FieldManagerDic();
            base.SuspendLayout();
            this.firstButton.BackColor = Color.Transparent;
            this.firstButton.SetNormalImage((Bitmap) resources.GetObject(SoldeRo.Consumers.ContextConsumer.smethod_0(0x6de2)));
            this.firstButton.Cursor = Cursors.Hand;
            this.firstButton.SetDisabledImage(null);
            this.firstButton.Font = new Font(SoldeRo.Consumers.ContextConsumer.smethod_0(0x6d14), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0x81);
            this.firstButton.SetHoverImage((Bitmap) resources.GetObject(SoldeRo.Consumers.ContextConsumer.smethod_0(0x6dce)));
            this.firstButton.SetImageOffsetX(2);
            this.firstButton.SetImageOffsetY(2);
            this.firstButton.Location = new Point(0x26b, 0x10);
            this.firstButton.Name = SoldeRo.Consumers.ContextConsumer.smethod_0(0x6dae);
            this.firstButton.Size = new Size(0x10, 0x10);
            this.firstButton.TabIndex = 0;
            this.secondButton.BackColor = Color.Transparent;
            this.secondButton.SetNormalImage((Bitmap) resources.GetObject(SoldeRo.Consumers.ContextConsumer.smethod_0(0x6d0a)));
            this.secondButton.Cursor = Cursors.Hand;
            this.secondButton.SetDisabledImage(null);
            this.secondButton.Font = new Font(SoldeRo.Consumers.ContextConsumer.smethod_0(0x6d14), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0x81);
            this.secondButton.SetHoverImage((Bitmap) resources.GetObject(SoldeRo.Consumers.ContextConsumer.smethod_0(0x6d39)));
            this.secondButton.SetImageOffsetX(2);
            this.secondButton.SetImageOffsetY(2);
            this.secondButton.Location = new Point(0x255, 0x10);
            this.secondButton.Name = SoldeRo.Consumers.ContextConsumer.smethod_0(0x6dea);
            this.secondButton.Size = new Size(0x10, 0x10);
            this.secondButton.TabIndex = 1;
            base.Controls.Add(this.secondButton);
            base.Controls.Add(this.firstButton);
            base.Name = SoldeRo.Consumers.ContextConsumer.smethod_0(0x6dd5);
            base.Size = new Size(650, 50);
            base.ResumeLayout(false);
        }

        public Bitmap GetTitleImage() => 
            this.titleImage;

        public void SetTitleImage(Bitmap value)
        {
            // The bar takes ownership of the bitmap it is given and disposes the one it replaces,
            // so callers must not use the old one afterwards; handing back the one it holds keeps
            // it. Disposal errors are ignored so the new image is still shown. Passing null
            // removes the title.
            Image previous = this.titleImage;
            this.titleImage = value;
            try
            {
                if (previous != null && previous != value)
                {
                    previous.Dispose();
                }
            }
            catch (Exception)
            {
            }
            this.invoke_refresh();
        }

        public Bitmap GetBackgroundImage() => 
            this.backgroundImage;

        /// <summary>
        /// Follows the same rules as SetTitleImage: it takes ownership, disposes a different
        /// previous bitmap, ignores disposal errors and repaints.
        /// </summary>
        public void SetBackgroundImage(Bitmap value)
        {
            Image previous = this.backgroundImage;
            this.backgroundImage = value;
            try
            {
                if (previous != null && previous != value)
                {
                    previous.Dispose();
                }
            }
            catch (Exception)
            {
            }
            this.invoke_refresh();
        }

        public int GetTitleX() => 
            this.titleLocation.X;

        /// <summary>
        /// The value is not checked and is used as given by the next paint. The Y setter below
        /// works the same way.
        /// </summary>
        public void SetTitleX(int value)
        {
            this.titleLocation.X = value;
            this.invoke_refresh();
        }

        public int GetTitleY() => 
            this.titleLocation.Y;

        public void SetTitleY(int value)
        {
            this.titleLocation.Y = value;
            this.invoke_refresh();
        }

        public int GetFirstButtonX() => 
            this.firstButtonLocation.X;

        /// <summary>
        /// Moves the child button at once through UpdateFirstButtonLocation, without repainting the
        /// bar. The other three button setters work the same way.
        /// </summary>
        public void SetFirstButtonX(int value)
        {
            this.firstButtonLocation.X = value;
            this.UpdateFirstButtonLocation();
        }

        public int GetFirstButtonY() => 
            this.firstButtonLocation.Y;

        public void SetFirstButtonY(int value)
        {
            this.firstButtonLocation.Y = value;
            this.UpdateFirstButtonLocation();
        }

        public int GetSecondButtonX() => 
            this.secondButtonLocation.X;

        public void SetSecondButtonX(int value)
        {
            this.secondButtonLocation.X = value;
            this.UpdateSecondButtonLocation();
        }

        public int GetSecondButtonY() => 
            this.secondButtonLocation.Y;

        public void SetSecondButtonY(int value)
        {
            this.secondButtonLocation.Y = value;
            this.UpdateSecondButtonLocation();
        }

        /// <summary>
        /// The button image accessors return null, or do nothing, when the button field is null.
        /// Otherwise they pass straight through to the button.
        /// </summary>
        public Bitmap GetFirstButtonImage()
        {
            if (this.firstButton != null)
            {
                return this.firstButton.GetNormalImage();
            }
            return null;
        }

        public void SetFirstButtonImage(Bitmap value)
        {
            if (this.firstButton != null)
            {
                this.firstButton.SetNormalImage(value);
            }
        }

        public Bitmap GetFirstButtonHoverImage()
        {
            if (this.firstButton != null)
            {
                return this.firstButton.GetHoverImage();
            }
            return null;
        }

        public void SetFirstButtonHoverImage(Bitmap value)
        {
            if (this.firstButton != null)
            {
                this.firstButton.SetHoverImage(value);
            }
        }

        public Bitmap GetSecondButtonImage()
        {
            if (this.secondButton != null)
            {
                return this.secondButton.GetNormalImage();
            }
            return null;
        }

        public void SetSecondButtonImage(Bitmap value)
        {
            if (this.secondButton != null)
            {
                this.secondButton.SetNormalImage(value);
            }
        }

        public Bitmap GetSecondButtonHoverImage()
        {
            if (this.secondButton != null)
            {
                return this.secondButton.GetHoverImage();
            }
            return null;
        }

        public void SetSecondButtonHoverImage(Bitmap value)
        {
            if (this.secondButton != null)
            {
                this.secondButton.SetHoverImage(value);
            }
        }

        /// <summary>
        /// When called from another thread, this marshals itself to the UI thread with a blocking
        /// Invoke and then sets Left and Top.
        /// </summary>
        private void UpdateFirstButtonLocation()
        {
            if (!this.InvokeRequired)
            {
                this.firstButton.Left = this.firstButtonLocation.X;
                this.firstButton.Top = this.firstButtonLocation.Y;
            }
            else
            {
                this.Invoke(new Action(this.UpdateFirstButtonLocation));
            }
        }

        private void UpdateSecondButtonLocation()
        {
            if (!this.InvokeRequired)
            {
                this.secondButton.Left = this.secondButtonLocation.X;
                this.secondButton.Top = this.secondButtonLocation.Y;
            }
            else
            {
                this.Invoke(new Action(this.UpdateSecondButtonLocation));
            }
        }

        /// <summary>
        /// The background is drawn at the origin in its own size, not stretched to the bar. The
        /// title is drawn afterwards, so it lies on top. Either step is skipped when its bitmap is
        /// null.
        /// </summary>
        private void FxTitleBar_Paint(object sender, PaintEventArgs e)
        {
            if (this.backgroundImage != null)
            {
                e.Graphics.DrawImage(this.backgroundImage, 0, 0, this.backgroundImage.Width, this.backgroundImage.Height);
            }
            if (this.titleImage != null)
            {
                e.Graphics.DrawImage(this.titleImage, this.titleLocation.X, this.titleLocation.Y, this.titleImage.Width, this.titleImage.Height);
            }
        }

        /// <summary>
        /// Runs inside the base toggle_ui before the bar repaints, so both buttons change state
        /// together with the bar.
        /// </summary>
        protected override void on_toggle_action(bool enabled)
        {
            this.firstButton.toggle_ui(enabled);
            this.secondButton.toggle_ui(enabled);
        }

        protected override void on_first_load()
        {
            base.on_first_load();
            this.loading = false;
        }

        /// <summary>
        /// A drag starts only on a left press at runtime, after first load, while the bar is
        /// enabled and sits on a form. The code releases capture and then sends the parent form
        /// WM_NCLBUTTONDOWN with HTCAPTION, so the press is handled as if it were on the form's
        /// caption.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (((e.Button == MouseButtons.Left) && !this.DesignMode) && (!this.loading && (base.IsUIEnabled() && (base.ParentForm != null))))
            {
                AttributeInstanceTemplate.ReleaseCapture();
                AttributeInstanceTemplate.SendMessage(base.ParentForm.Handle, AttributeInstanceTemplate.WindowMessage.WM_NCLBUTTONDOWN, AttributeInstanceTemplate.HTCAPTION, 0);
            }
        }

        /// <summary>
        /// Only left clicks are forwarded. The sender passed on is the button, not the bar. Invoke
        /// runs the handlers synchronously on the UI thread.
        /// </summary>
        private void firstButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.FirstButtonClick != null)
                {
                    this.Invoke(new MouseEventHandler(this.FirstButtonClick.Invoke), new object[] { sender, e });
                }
            }
        }

        private void secondButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.SecondButtonClick != null)
                {
                    this.Invoke(new MouseEventHandler(this.SecondButtonClick.Invoke), new object[] { sender, e });
                }
            }
        }

        /// <summary>
        /// Returns a constant true.
        /// </summary>
        internal static bool InterruptWrapper()
        {
            return true;
        }

        /// <summary>
        /// Returns a constant false.
        /// </summary>
        internal static bool ExcludeWrapper()
        {
            return false;
        }
    }
}
