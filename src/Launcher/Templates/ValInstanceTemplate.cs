/*
 * Draws a custom drop-down selector: it paints the selected item's text and an arrow taken from a
 * horizontal strip of frames, and a left click opens an Indexer popup listing the items. Opening
 * and closing the popup both start animationTimer; each tick moves frameIndex one step toward the
 * last frame while expanding and back toward frame 0 otherwise, repainting every time. When the
 * popup closes, its selected index is copied back into selectedIndex. Indexer reads the items and
 * styling through the getters when it builds its rows, so styling changes appear from the next
 * popup on.
 */
using SoldeRo.Common;
using SoldeRo.Consumers;
using SoldeRo.Pools;
using Launcher.Mocks;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Launcher.Templates
{
    public class ValInstanceTemplate : FilterCandidateMock
    {
        /// <summary>
        /// Width in pixels of one frame in arrowFrames; the frame count is the strip width divided
        /// by this value.
        /// </summary>
        private int frameWidth;
        /// <summary>
        /// Current arrow frame, 0 being the first; the timer moves it by one per tick.
        /// </summary>
        private int frameIndex;
        /// <summary>
        /// Animation timer interval in milliseconds, copied to the timer on each open and each
        /// close of the popup.
        /// </summary>
        private int animationInterval;
        private Bitmap arrowFrames;
        private Bitmap disabledImage;
        private Point imageLocation;
        /// <summary>
        /// True from the click that opens the popup until the popup closes; it decides whether
        /// timer ticks step the frames forward or back.
        /// </summary>
        private bool expanding;
        /// <summary>
        /// Indexer uses this as its padding, as each row's separator height and as extra popup
        /// width, and the click handler shifts the popup left by it.
        /// </summary>
        private int borderWidth;
        private Color borderColor;
        private int itemHeight;
        private Color itemBackColor;
        private Color itemForeColor;
        private Color selectedForeColor;
        private Font itemFont;
        /// <summary>
        /// Interval that Indexer gives its grow timer; there it is also the divisor of the per-tick
        /// growth step.
        /// </summary>
        private int dropDownInterval;
        private List<string> items;
        private Timer animationTimer;
        private IContainer components;
        private int selectedIndex;

        public ValInstanceTemplate()
        {
            this.InitializeComponent();
            this.items = new List<string>();
            // -1 means nothing is selected; AddItem moves it to 0 when the first item is added.
            this.selectedIndex = -1;
            this.frameWidth = 9;
            this.frameIndex = 0;
            this.animationInterval = 10;
            this.imageLocation = new Point(0, 0);
            this.borderWidth = 1;
            this.borderColor = Color.FromArgb(57, 65, 79);
            this.itemHeight = 30;
            this.dropDownInterval = 10;
            this.itemBackColor = Color.FromArgb(32, 35, 44);
            this.itemForeColor = Color.FromArgb(134, 152, 172);
            this.selectedForeColor = Color.FromArgb(77, 163, 207);
            // The item font is a separate copy of the control font, so SetItemFont can dispose
            // it without touching this.Font.
            this.itemFont = new Font(Font.FontFamily, Font.Size, Font.Style);
            this.Cursor = Cursors.Hand;
            this.Paint += new PaintEventHandler(this.FxComboBox_Paint);
            // The timer is created in InitializeComponent, so this subscription has to come after
            // that call.
            this.animationTimer.Tick += new EventHandler(this.AnimationTimer_Tick);
            this.MouseClick += new MouseEventHandler(this.FxComboBox_MouseClick);
        }

        /// <summary>
        /// The animation timer is owned by components, the container created here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.animationTimer = new Timer(this.components);
            this.SuspendLayout();
            this.Name = ContextConsumer.smethod_0(28056);
            this.Size = new Size(150, 106);
            this.ResumeLayout(false);
        }

        public int GetBorderWidth()
        {
            return this.borderWidth;
        }

        public void SetBorderWidth(int value)
        {
            this.borderWidth = value;
        }

        public Color GetBorderColor()
        {
            return this.borderColor;
        }

        public void SetBorderColor(Color value)
        {
            this.borderColor = value;
        }

        public Bitmap GetArrowFrames()
        {
            return this.arrowFrames;
        }

        /// <summary>
        /// The control takes ownership of the new strip: the previous bitmap is disposed, any error
        /// from that is ignored, and the control repaints.
        /// </summary>
        public void SetArrowFrames(Bitmap value)
        {
            Bitmap previous = this.arrowFrames;
            this.arrowFrames = value;
            try
            {
                if (previous != null)
                    previous.Dispose();
            }
            catch (Exception)
            {
            }
            this.invoke_refresh();
        }

        public Bitmap GetDisabledImage()
        {
            return this.disabledImage;
        }

        /// <summary>
        /// Same ownership rule as SetArrowFrames: the old image is disposed and the control
        /// repaints.
        /// </summary>
        public void SetDisabledImage(Bitmap value)
        {
            Bitmap previous = this.disabledImage;
            this.disabledImage = value;
            try
            {
                if (previous != null)
                    previous.Dispose();
            }
            catch (Exception)
            {
            }
            this.invoke_refresh();
        }

        public int GetImageX()
        {
            return this.imageLocation.X;
        }

        /// <summary>
        /// The image position is in client coordinates and is used for both the disabled image and
        /// the arrow frames.
        /// </summary>
        public void SetImageX(int value)
        {
            this.imageLocation.X = value;
            this.invoke_refresh();
        }

        public int GetImageY()
        {
            return this.imageLocation.Y;
        }

        public void SetImageY(int value)
        {
            this.imageLocation.Y = value;
            this.invoke_refresh();
        }

        public int GetAnimationInterval()
        {
            return this.animationInterval;
        }

        /// <summary>
        /// Values under 10 are raised to 10, so 3 becomes 10; the timer picks the value up at the
        /// next open or close.
        /// </summary>
        public void SetAnimationInterval(int value)
        {
            this.animationInterval = Math.Max(value, 10);
        }

        public int GetFrameWidth()
        {
            return this.frameWidth;
        }

        /// <summary>
        /// No repaint follows; the value must be above zero, since AnimationTimer_Tick divides the
        /// strip width by it.
        /// </summary>
        public void SetFrameWidth(int value)
        {
            this.frameWidth = value;
        }

        public int GetItemHeight()
        {
            return this.itemHeight;
        }

        /// <summary>
        /// Read by Indexer when a popup is built; each row there is this value plus borderWidth
        /// tall.
        /// </summary>
        public void SetItemHeight(int value)
        {
            this.itemHeight = value;
        }

        public Color GetItemBackColor()
        {
            return this.itemBackColor;
        }

        public void SetItemBackColor(Color value)
        {
            this.itemBackColor = value;
        }

        public Color GetItemForeColor()
        {
            return this.itemForeColor;
        }

        public void SetItemForeColor(Color value)
        {
            this.itemForeColor = value;
        }

        public Color GetSelectedForeColor()
        {
            return this.selectedForeColor;
        }

        public void SetSelectedForeColor(Color value)
        {
            this.selectedForeColor = value;
        }

        public Font GetItemFont()
        {
            return this.itemFont;
        }

        /// <summary>
        /// The previous item font is disposed, so a font passed in here becomes owned by the
        /// control.
        /// </summary>
        public void SetItemFont(Font value)
        {
            Font previous = this.itemFont;
            this.itemFont = value;
            if (previous == null)
                return;
            previous.Dispose();
        }

        public int GetDropDownInterval()
        {
            return this.dropDownInterval;
        }

        public void SetDropDownInterval(int value)
        {
            this.dropDownInterval = value;
        }

        /// <summary>
        /// Called with the new enabled state; the hand cursor shows only while the control is
        /// enabled.
        /// </summary>
        protected override void on_toggle_action(bool enabled)
        {
            this.Cursor = enabled ? Cursors.Hand : Cursors.Arrow;
        }

        /// <summary>
        /// Duplicates are kept. The first item added selects index 0 and repaints; later additions
        /// change neither the selection nor the display.
        /// </summary>
        internal void AddItem(string item)
        {
            this.items.Add(item);
            if (this.selectedIndex < 0)
                this.selectedIndex = 0;
            if (this.items.Count != 1)
                return;
            this.invoke_refresh();
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the control's list through it.
        /// </summary>
        internal List<string> GetItems()
        {
            return new List<string>(this.items);
        }

        internal int GetItemCount()
        {
            return this.items.Count;
        }

        /// <summary>
        /// No range check here; Indexer only asks for indexes 0 to Count-1.
        /// </summary>
        internal string GetItem(int index)
        {
            return this.items[index];
        }

        internal void SetSelectedIndex(int index)
        {
            // Clamps to the range 0..Count-1. For example, index 7 with 3 items gives 2. With an
            // empty list the result is 0, which GetSelectedText guards against.
            this.selectedIndex = Math.Max(Math.Min(index, this.items.Count - 1), 0);
            this.invoke_refresh();
        }

        internal int GetSelectedIndex()
        {
            return this.selectedIndex;
        }

        internal string GetSelectedText()
        {
            // The Count check covers the case where SetSelectedIndex set index 0 on an empty list.
            if (this.selectedIndex >= 0 && this.items.Count > 0)
                return this.items[this.selectedIndex];
            else
                return string.Empty;
        }

        /// <summary>
        /// Selected text is drawn in this.Font, 4 px from the left and centred vertically; it uses
        /// selectedForeColor when enabled and ObserverConsumer.disabledTextColor otherwise.
        /// </summary>
        private void FxComboBox_Paint(object sender, PaintEventArgs e)
        {
            string text = this.GetSelectedText();
            if (!string.IsNullOrEmpty(text))
            {
                if (this.ClientRectangle.Width > 0)
                {
                    using (Brush brush = new SolidBrush(this.IsUIEnabled() ? this.selectedForeColor : ObserverConsumer.disabledTextColor))
                    {
                        StringFormat format = new StringFormat();
                        format.LineAlignment = StringAlignment.Center;
                        e.Graphics.DrawString(text, this.Font, brush, 4f, this.ClientRectangle.Height / 2, format);
                    }
                }
            }
            // When IsUIEnabled() is false, disabledImage is drawn at its own size if it is set.
            // Otherwise the first frame of the strip is drawn.
            if (!this.IsUIEnabled())
            {
                if (this.disabledImage != null)
                {
                    e.Graphics.DrawImage(this.disabledImage, this.imageLocation.X, this.imageLocation.Y, this.disabledImage.Width, this.disabledImage.Height);
                    return;
                }
                if (this.arrowFrames == null)
                    return;
                int height = this.arrowFrames.Height;
                Rectangle destRect = new Rectangle(this.imageLocation.X, this.imageLocation.Y, this.frameWidth, height);
                Rectangle srcRect = new Rectangle(0, 0, this.frameWidth, height);
                e.Graphics.DrawImage(this.arrowFrames, destRect, srcRect, GraphicsUnit.Pixel);
            }
            else
            {
                if (this.arrowFrames == null)
                    return;
                // Frames lie side by side, so with frameWidth 9, frame 2 is copied from x 18 to
                // 27.
                int sourceX = this.frameIndex * this.frameWidth;
                int height = this.arrowFrames.Height;
                Rectangle destRect = new Rectangle(this.imageLocation.X, this.imageLocation.Y, this.frameWidth, height);
                Rectangle srcRect = new Rectangle(sourceX, 0, this.frameWidth, height);
                e.Graphics.DrawImage(this.arrowFrames, destRect, srcRect, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Only left clicks on an enabled control open the popup. It is placed right under the
        /// control and moved left by borderWidth so its border lines up, e.g. screen left 100 and
        /// border 1 give 99. Show is not modal, so this returns at once and the result arrives in
        /// DropDown_FormClosing.
        /// </summary>
        private void FxComboBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            if (this.IsUIEnabled())
            {
                this.expanding = true;
                this.animationTimer.Interval = this.animationInterval;
                this.animationTimer.Enabled = true;
                // ParentForm is passed only when it is a Mapper; otherwise Indexer gets null and
                // skips its owner registration.
                Indexer comboBoxForm = new Indexer(this.ParentForm as Mapper, this);
                Rectangle screen = this.RectangleToScreen(this.ClientRectangle);
                comboBoxForm.FormClosing += new FormClosingEventHandler(this.DropDown_FormClosing);
                comboBoxForm.Left = screen.Left - this.borderWidth;
                comboBoxForm.Top = screen.Bottom;
                comboBoxForm.Show();
            }
        }

        /// <summary>
        /// Starts the arrow animation back toward frame 0 and takes the popup's index, which stays
        /// the original selection unless a row was clicked.
        /// </summary>
        private void DropDown_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.expanding = false;
            this.animationTimer.Interval = this.animationInterval;
            this.animationTimer.Enabled = true;
            this.selectedIndex = (sender as Indexer).GetSelectedIndex();
            this.invoke_refresh();
        }

        /// <summary>
        /// While expanding, the frame count is strip width over frameWidth, e.g. 45 / 9 = 5, so
        /// frameIndex climbs to 4 and the timer then stops; while collapsing it falls to 0 and
        /// stops. Every tick repaints, including the one that stops the timer.
        /// </summary>
        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            if (this.expanding)
            {
                int frameCount = this.arrowFrames.Width / this.frameWidth;
                if (this.frameIndex >= frameCount - 1)
                    this.animationTimer.Enabled = false;
                else
                    ++this.frameIndex;
            }
            else
            {
                if (this.frameIndex == 0)
                    this.animationTimer.Enabled = false;
                else
                    --this.frameIndex;
            }
            this.invoke_refresh();
        }

        internal static bool AwakeWrapper()
        {
            return true;
        }

        internal static bool DefineWrapper()
        {
            return false;
        }
    }
}
