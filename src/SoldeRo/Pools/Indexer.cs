/*
 * Shows the pop-up list for a ValInstanceTemplate: the constructor builds one Interceptor row per
 * item from the owner's items and styling, makes the form as wide as the owner plus both borders
 * and starts it at height zero. Once shown, growTimer raises the height in steps up to
 * targetHeight. Clicking a row stores its index and closes the form, and the owner's closing
 * handler then reads GetSelectedIndex. The form's BackColor is the border colour and its Padding
 * the border width, so the border shows around the docked items panel.
 */
using SoldeRo.Common;
using SoldeRo.Consumers;
using Launcher.Templates;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SoldeRo.Pools
{
    internal class Indexer : Form
    {
        private Timer growTimer;
        private Panel itemsPanel;
        private IContainer components;
        private ValInstanceTemplate comboBox;
        private Bitmap cachedBitmap;
        private int targetHeight;
        private int dropDownWidth;
        private int selectedIndex;

        internal Indexer(Mapper ownerForm, ValInstanceTemplate owner)
        {
            this.InitializeComponent();
            this.comboBox = owner;
            // Starting from the owner's selection means that closing without a click hands that
            // selection back unchanged.
            this.selectedIndex = this.comboBox.GetSelectedIndex();
            this.Cursor = Cursors.Hand;
            this.DoubleBuffered = true;
            this.BackColor = this.comboBox.GetBorderColor();
            this.Padding = new Padding(this.comboBox.GetBorderWidth());
            this.CreateItems();
            this.Shown += new EventHandler(this.Indexer_Shown);
            this.FormClosing += new FormClosingEventHandler(this.Indexer_FormClosing);
            this.growTimer.Tick += new EventHandler(this.GrowTimer_Tick);
            this.Width = this.dropDownWidth;
            this.Height = 0;
            // Only with a non-null owner form whose IsFilterRegistered returns true is this popup
            // passed to its broadcaster's SuspendUntilClosing.
            if (ownerForm == null)
                return;
            if (!ownerForm.IsFilterRegistered())
                return;
            ownerForm.GetBroadcaster().SuspendUntilClosing(this);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.growTimer = new Timer(this.components);
            this.itemsPanel = new Panel();
            this.SuspendLayout();
            this.itemsPanel.Dock = DockStyle.Fill;
            this.itemsPanel.Location = new Point(0, 0);
            this.itemsPanel.Name = ContextConsumer.smethod_0(29282);
            this.itemsPanel.Size = new Size(237, 262);
            this.itemsPanel.TabIndex = 0;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(237, 262);
            this.ControlBox = false;
            this.Controls.Add(this.itemsPanel);
            this.Font = new Font(ContextConsumer.smethod_0(29250), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)129);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ContextConsumer.smethod_0(29303);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ResumeLayout(false);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ClassStyle = createParams.ClassStyle | 131072;
                return createParams;
            }
        }

        /// <summary>
        /// Rows are added from the last item to the first because a later-added Top-docked control
        /// is placed above earlier ones, so item 0 ends up on top.
        /// </summary>
        private void CreateItems()
        {
            int itemCount = this.comboBox.GetItemCount();
            this.dropDownWidth = this.comboBox.Width + this.comboBox.GetBorderWidth() * 2;
            this.Width = this.dropDownWidth;
            // With 3 items, item height 30 and border 1 this gives 3 * 31 + 1 + 1 = 95; an empty
            // list still reserves room for 3 rows.
            this.targetHeight = (itemCount <= 0 ? 3 : itemCount) * (this.comboBox.GetItemHeight() + this.comboBox.GetBorderWidth()) + this.comboBox.GetBorderWidth() + 1;
            int itemHeight = this.comboBox.GetBorderWidth() + this.comboBox.GetItemHeight();
            for (int index = itemCount - 1; index >= 0; --index)
            {
                string text = this.comboBox.GetItem(index);
                Interceptor interceptor = new Interceptor();
                interceptor.Name = ContextConsumer.smethod_0(29264) + index;
                this.itemsPanel.Controls.Add(interceptor);
                interceptor.SetBorderColor(this.comboBox.GetBorderColor());
                interceptor.SetBorderWidth(this.comboBox.GetBorderWidth());
                interceptor.Dock = DockStyle.Top;
                interceptor.Height = itemHeight;
                interceptor.SetItemText(text);
                interceptor.SetIndex(index);
                interceptor.SetNormalBackColor(this.comboBox.GetItemBackColor());
                interceptor.SetHoverBackColor(this.comboBox.GetItemBackColor());
                // Only the currently selected row is coloured with selectedForeColor.
                interceptor.SetTextColor(this.selectedIndex == index ? this.comboBox.GetSelectedForeColor() : this.comboBox.GetItemForeColor());
                interceptor.ItemClicked += new Action<int>(this.OnItemClicked);
            }
        }

        private void OnItemClicked(int index)
        {
            this.selectedIndex = index;
            this.Close();
        }

        internal int GetSelectedIndex()
        {
            return this.selectedIndex;
        }

        /// <summary>
        /// The grow interval comes from the owner's dropDownInterval, and Deactivate is hooked only
        /// once the form is shown, so from then on losing focus closes it.
        /// </summary>
        private void Indexer_Shown(object sender, EventArgs e)
        {
            this.Width = this.dropDownWidth;
            this.growTimer.Interval = this.comboBox.GetDropDownInterval();
            this.growTimer.Enabled = true;
            this.Deactivate += new EventHandler(this.Indexer_Deactivate);
        }

        private void Indexer_Deactivate(object sender, EventArgs e)
        {
            this.Close();
        }

        private void GrowTimer_Tick(object sender, EventArgs e)
        {
            // Each tick grows the popup by targetHeight / interval, at least 1 px. For example,
            // 95 / 10 gives 9 px per tick. The last step is clamped to targetHeight exactly.
            int step = Math.Max(1, this.targetHeight / this.growTimer.Interval);
            if (this.Height + step >= this.targetHeight)
            {
                this.Height = this.targetHeight;
                this.growTimer.Enabled = false;
            }
            else
                this.Height += step;
        }

        /// <summary>
        /// Stops growth so no tick resizes a closing form, and releases cachedBitmap if it is set;
        /// any error is ignored so closing goes on.
        /// </summary>
        private void Indexer_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.growTimer.Enabled = false;
                if (this.cachedBitmap != null)
                {
                    this.cachedBitmap.Dispose();
                    this.cachedBitmap = null;
                }
            }
            catch (Exception)
            {
            }
        }

        internal static bool CloneWrapper()
        {
            return true;
        }

        internal static bool QueryWrapper()
        {
            return false;
        }
    }
}
