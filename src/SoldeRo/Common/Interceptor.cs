/*
 * Draws one row of the drop-down list: a strip borderWidth pixels high along the bottom edge as a
 * separator, then itemText in textColor, centred vertically. Mouse enter and leave set hovered and
 * switch BackColor between normalBackColor and hoverBackColor. A left click raises ItemClicked
 * with the row's index. The other setters only store values, so their effect shows at the next
 * paint; Indexer calls them all before the row is shown.
 */
using SoldeRo.Consumers;
using Launcher.Mocks;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeRo.Common
{
    public class Interceptor : FilterCandidateMock
    {
        private bool hovered;
        private int borderWidth;
        private Color borderColor;
        private string itemText;
        private Color textColor;
        private int index;
        private Color normalBackColor;
        private Color hoverBackColor;

        public Interceptor()
        {
            this.InitializeComponent();
            this.hovered = false;
            this.borderWidth = 1;
            this.borderColor = Color.FromArgb(62, 70, 85);
            this.index = 0;
            this.itemText = string.Empty;
            this.normalBackColor = Color.FromArgb(32, 35, 44);
            this.hoverBackColor = Color.FromArgb(32, 35, 44);
            this.textColor = Color.FromArgb(77, 163, 207);
            this.MouseEnter += new EventHandler(this.FxComboBoxItem_MouseEnter);
            this.MouseLeave += new EventHandler(this.FxComboBoxItem_MouseLeave);
            this.MouseClick += new MouseEventHandler(this.FxComboBoxItem_MouseClick);
        }

        /// <summary>
        /// Raised with this row's index on a left click; nothing happens if no handler is attached.
        /// </summary>
        internal event Action<int> ItemClicked;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = ContextConsumer.smethod_0(29293);
            this.Size = new Size(150, 40);
            this.ResumeLayout(false);
        }

        internal void SetBorderWidth(int width)
        {
            this.borderWidth = width;
        }

        internal void SetBorderColor(Color color)
        {
            this.borderColor = color;
        }

        /// <summary>
        /// Indexer sets this to the item's position in the owner's list, and it is the value
        /// ItemClicked reports.
        /// </summary>
        internal void SetIndex(int value)
        {
            this.index = value;
        }

        internal void SetNormalBackColor(Color color)
        {
            this.normalBackColor = color;
            this.UpdateBackColor();
        }

        internal void SetHoverBackColor(Color color)
        {
            this.hoverBackColor = color;
            this.UpdateBackColor();
        }

        internal void SetTextColor(Color color)
        {
            this.textColor = color;
        }

        internal void SetItemText(string text)
        {
            this.itemText = text;
        }

        /// <summary>
        /// Applied at once through BackColor, so the back-color setters and hover changes take
        /// effect without an explicit repaint.
        /// </summary>
        private void UpdateBackColor()
        {
            this.BackColor = this.hovered ? this.hoverBackColor : this.normalBackColor;
        }

        /// <summary>
        /// For the separator, a height of 31 with border 1 fills the row from y 30 to 31 in
        /// borderColor. Null or empty text leaves only the separator.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.borderWidth > 0)
            {
                using (Brush brush = new SolidBrush(this.borderColor))
                    e.Graphics.FillRectangle(brush, 0, this.ClientRectangle.Bottom - this.borderWidth, this.ClientRectangle.Width, this.borderWidth);
            }
            if (string.IsNullOrEmpty(this.itemText))
                return;
            using (Brush brush = new SolidBrush(this.textColor))
            {
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;
                // The text box starts at twice the border width and stops above the separator, so
                // vertical centring leaves the separator out.
                e.Graphics.DrawString(this.itemText, this.Font, brush, (RectangleF)new Rectangle(this.borderWidth * 2, 0, this.Width, this.Height - this.borderWidth), format);
            }
        }

        private void FxComboBoxItem_MouseEnter(object sender, EventArgs e)
        {
            this.hovered = true;
            this.UpdateBackColor();
        }

        private void FxComboBoxItem_MouseLeave(object sender, EventArgs e)
        {
            this.hovered = false;
            this.UpdateBackColor();
        }

        private void FxComboBoxItem_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            Action<int> handler = this.ItemClicked;
            if (handler == null)
                return;
            handler(this.index);
        }

        internal static bool UpdateWrapper()
        {
            return true;
        }

        internal static bool ReadWrapper()
        {
            return false;
        }
    }
}
