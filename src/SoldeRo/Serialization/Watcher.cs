/*
 * Animates a horizontal strip bitmap as a sequence of equal-width frames. Once StartAnimation
 * enables the timer, each tick repaints the control, and each paint draws the current frame at the
 * stored location and then advances the frame index, wrapping to the first frame. The public
 * accessors set the strip, the location, the frame width and the timer interval. StopAnimation
 * turns the timer off and repaints, so no frame is drawn while stopped.
 */
namespace SoldeRo.Serialization
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Launcher.Mocks;

    public class Watcher : FilterCandidateMock
    {
        private int frameWidth;
        private int frameIndex;
        private Bitmap frames;
        private Point location;
        private Timer animationTimer;
        private IContainer components;
        private bool running;
        private int interval;

        public Watcher()
        {
            this.InitializeComponent();
            this.running = false;
            this.location = new Point(0, 0);
            // The default frame width is 44 pixels.
            this.frameWidth = 0x2c;
            this.frameIndex = 0;
            base.Paint += new PaintEventHandler(this.FxWaitProgress_Paint);
            this.animationTimer.Enabled = false;
            this.animationTimer.Tick += new EventHandler(this.animationTimer_Tick);
            // The interval is in milliseconds and is copied to the timer only when StartAnimation
            // runs.
            this.interval = 50;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.animationTimer = new Timer(this.components);
            base.SuspendLayout();
            this.Name = SoldeRo.Consumers.ContextConsumer.smethod_0(0x6d8b);
            base.Size = new Size(0xa8, 150);
            base.ResumeLayout(false);
        }

        public Bitmap MoveSingleton() => 
            this.frames;

        /// <summary>
        /// Replaces the strip, disposes the bitmap it replaced, ignores disposal errors and
        /// repaints.
        /// </summary>
        public void OrderSingleton(Bitmap value)
        {
            Image previous = this.frames;
            this.frames = value;
            try
            {
                if (previous != null)
                {
                    previous.Dispose();
                }
            }
            catch (Exception)
            {
            }
            this.invoke_refresh();
        }

        public int ForgotSingleton() => 
            this.location.X;

        public void LogoutSingleton(int value)
        {
            this.location.X = value;
            this.invoke_refresh();
        }

        public int PrepareSingleton() => 
            this.location.Y;

        public void AwakeSingleton(int value)
        {
            this.location.Y = value;
            this.invoke_refresh();
        }

        public int PublishSingleton() => 
            this.interval;

        /// <summary>
        /// Values below 10 are raised to 10, for example 5 becomes 10. A running timer keeps its
        /// old interval until the next start.
        /// </summary>
        public void CalcSingleton(int value)
        {
            this.interval = Math.Max(value, 10);
        }

        public int ComputeSingleton() => 
            this.frameWidth;

        /// <summary>
        /// This width is read on every paint, so a change applies from the next frame.
        /// </summary>
        public void ResolveSingleton(int value)
        {
            this.frameWidth = value;
        }

        /// <summary>
        /// In the designer the first frame is drawn unscaled and clipped to one frame width. At
        /// runtime a frame is drawn only while running. For example, with a width of 44 and a strip
        /// 352 wide there are 8 frames. Index 3 copies source x 132, then the index moves to 4, and
        /// after 7 it wraps to 0.
        /// </summary>
        private void FxWaitProgress_Paint(object sender, PaintEventArgs e)
        {
            if (this.DesignMode && (this.frames != null))
            {
                e.Graphics.DrawImageUnscaledAndClipped(this.frames, new Rectangle(this.location.X, this.location.Y, this.frameWidth, this.frames.Height));
            }
            else if ((this.frames != null) && this.running)
            {
                int num = this.frameIndex * this.frameWidth;
                int height = this.frames.Height;
                Rectangle destRect = new Rectangle(this.location.X, this.location.Y, this.frameWidth, height);
                Rectangle srcRect = new Rectangle(num, 0, this.frameWidth, height);
                e.Graphics.DrawImage(this.frames, destRect, srcRect, GraphicsUnit.Pixel);
                // Integer division means a trailing partial column narrower than frameWidth is
                // never shown.
                int num3 = this.frames.Width / this.frameWidth;
                this.frameIndex = (this.frameIndex + 1) % num3;
            }
        }

        /// <summary>
        /// Repaints synchronously, so each tick advances exactly one frame through the paint
        /// handler.
        /// </summary>
        private void animationTimer_Tick(object sender, EventArgs e)
        {
            if ((this.frames != null) && this.running)
            {
                this.Refresh();
            }
        }

        internal bool IsRunning() => 
            this.running;

        /// <summary>
        /// Calls made while already running are ignored. A fresh start always begins at frame 0 and
        /// uses the current interval.
        /// </summary>
        internal void StartAnimation()
        {
            if (!this.InvokeRequired)
            {
                if (!this.running)
                {
                    this.frameIndex = 0;
                    this.running = true;
                    this.animationTimer.Interval = this.interval;
                    this.animationTimer.Enabled = true;
                }
            }
            else
            {
                this.Invoke(new Action(this.StartAnimation));
            }
        }

        /// <summary>
        /// The repaint after stopping draws nothing from the strip, because paint skips drawing
        /// when not running.
        /// </summary>
        internal void StopAnimation()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.StopAnimation));
            }
            else
            {
                this.running = false;
                this.animationTimer.Enabled = false;
                this.invoke_refresh();
            }
        }

        /// <summary>
        /// Returns a constant true.
        /// </summary>
        internal static bool WriteWrapper()
        {
            return true;
        }

        /// <summary>
        /// Returns a constant false.
        /// </summary>
        internal static bool StartWrapper()
        {
            return false;
        }
    }
}
