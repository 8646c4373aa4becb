/*
 * Builds a text input from a borderless TextBox surrounded by four docked panels whose sizes act
 * as padding. The TextBox starts hidden. While it is hidden and a placeholder is set, the Paint
 * handler draws the placeholder in its place, and a left click on the control or any panel shows
 * and focuses it. Hover state comes from the parent form's MouseMoved broadcast and drives the
 * background colour. Key events from the TextBox are re-raised through TextBoxKeyDown and
 * TextBoxPreviewKeyDown with this control as sender.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SoldeRo.Common;
using SoldeRo.Consumers;
using SoldeRo.Lists;
using Launcher.Mocks;

namespace SoldeRo.Bridges
{
	public class GetterSingletonBridge : FilterCandidateMock
	{
		private Panel topPanel;

		private Panel leftPanel;

		private Panel rightPanel;

		private TextBox textBox;

		private Panel bottomPanel;

		private Color normalColor;

		private Color hoverColor;

		private Bitmap hoverImage;

		private bool isHovered;

		private bool isHooked;

		private string placeholder;

		private KeyEventHandler keyDownHandler;

		private PreviewKeyDownEventHandler previewKeyDownHandler;

		internal event KeyEventHandler TextBoxKeyDown
		{
			add
			{
				// This is a lock-free add: the combined delegate is stored only if the field still
				// holds the value that was read, otherwise the loop retries with the newer value.
				// The other three accessors follow the same pattern.
				var keyEventHandler = keyDownHandler;
				KeyEventHandler keyEventHandler2;
				do
				{
					keyEventHandler2 = keyEventHandler;
					var value2 = (KeyEventHandler)Delegate.Combine(keyEventHandler2, value);
					keyEventHandler = System.Threading.Interlocked.CompareExchange(ref keyDownHandler, value2, keyEventHandler2);
				} while (keyEventHandler != keyEventHandler2);
			}
			remove
			{
				var keyEventHandler = keyDownHandler;
				KeyEventHandler keyEventHandler2;
				do
				{
					keyEventHandler2 = keyEventHandler;
					var value2 = (KeyEventHandler)Delegate.Remove(keyEventHandler2, value);
					keyEventHandler = System.Threading.Interlocked.CompareExchange(ref keyDownHandler, value2, keyEventHandler2);
				} while (keyEventHandler != keyEventHandler2);
			}
		}

		internal event PreviewKeyDownEventHandler TextBoxPreviewKeyDown
		{
			add
			{
				var previewKeyDownEventHandler = previewKeyDownHandler;
				PreviewKeyDownEventHandler previewKeyDownEventHandler2;
				do
				{
					previewKeyDownEventHandler2 = previewKeyDownEventHandler;
					var value2 = (PreviewKeyDownEventHandler)Delegate.Combine(previewKeyDownEventHandler2, value);
					previewKeyDownEventHandler = System.Threading.Interlocked.CompareExchange(ref previewKeyDownHandler, value2, previewKeyDownEventHandler2);
				} while (previewKeyDownEventHandler != previewKeyDownEventHandler2);
			}
			remove
			{
				var previewKeyDownEventHandler = previewKeyDownHandler;
				PreviewKeyDownEventHandler previewKeyDownEventHandler2;
				do
				{
					previewKeyDownEventHandler2 = previewKeyDownEventHandler;
					var value2 = (PreviewKeyDownEventHandler)Delegate.Remove(previewKeyDownEventHandler2, value);
					previewKeyDownEventHandler = System.Threading.Interlocked.CompareExchange(ref previewKeyDownHandler, value2, previewKeyDownEventHandler2);
				} while (previewKeyDownEventHandler != previewKeyDownEventHandler2);
			}
		}

		public GetterSingletonBridge()
		{
			InitializeComponent();
			isHovered = false;
			isHooked = false;
			Paint += FxEffectedTextBox_Paint;
			MouseClick += FxEffectedTextBox_MouseClick;
			leftPanel.MouseClick += FxEffectedTextBox_MouseClick;
			topPanel.MouseClick += FxEffectedTextBox_MouseClick;
			rightPanel.MouseClick += FxEffectedTextBox_MouseClick;
			bottomPanel.MouseClick += FxEffectedTextBox_MouseClick;
			textBox.KeyDown += textBox_KeyDown;
			textBox.PreviewKeyDown += textBox_PreviewKeyDown;
			normalColor = Color.FromArgb(32, 35, 44);
			hoverColor = Color.FromArgb(25, 27, 39);
			UpdateColors();
			Cursor = Cursors.IBeam;
			textBox.GotFocus += textBox_GotFocus;
			textBox.LostFocus += textBox_LostFocus;
			// Hidden at start so the placeholder can be painted; ShowTextBox or a click makes it
			// visible.
			textBox.Visible = false;
		}

		private void InitializeComponent()
		{
			topPanel = new Panel();
			bottomPanel = new Panel();
			leftPanel = new Panel();
			rightPanel = new Panel();
			textBox = new TextBox();
			SuspendLayout();
			topPanel.BackColor = Color.Transparent;
			topPanel.Dock = DockStyle.Top;
			topPanel.Location = new Point(1, 1);
			topPanel.Name = ContextConsumer.smethod_0(28020);
			topPanel.Size = new Size(298, 15);
			topPanel.TabIndex = 0;
			bottomPanel.BackColor = Color.Transparent;
			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Location = new Point(1, 34);
			bottomPanel.Name = ContextConsumer.smethod_0(27998);
			bottomPanel.Size = new Size(298, 15);
			bottomPanel.TabIndex = 1;
			leftPanel.BackColor = Color.Transparent;
			leftPanel.Dock = DockStyle.Left;
			leftPanel.Location = new Point(1, 16);
			leftPanel.Name = ContextConsumer.smethod_0(27987);
			leftPanel.Size = new Size(15, 18);
			leftPanel.TabIndex = 2;
			rightPanel.BackColor = Color.Transparent;
			rightPanel.Dock = DockStyle.Right;
			rightPanel.Location = new Point(284, 16);
			rightPanel.Name = ContextConsumer.smethod_0(28002);
			rightPanel.Size = new Size(15, 18);
			rightPanel.TabIndex = 3;
			textBox.BackColor = Color.FromArgb(25, 27, 39);
			textBox.BorderStyle = BorderStyle.None;
			textBox.Dock = DockStyle.Fill;
			textBox.Font = new Font(ContextConsumer.smethod_0(27802), 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)129);
			textBox.ForeColor = Color.White;
			textBox.Location = new Point(16, 16);
			textBox.Name = ContextConsumer.smethod_0(28008);
			textBox.Size = new Size(268, 18);
			textBox.TabIndex = 4;
			BackColor = Color.FromArgb(25, 27, 39);
			Controls.Add(textBox);
			Controls.Add(rightPanel);
			Controls.Add(leftPanel);
			Controls.Add(bottomPanel);
			Controls.Add(topPanel);
			Name = ContextConsumer.smethod_0(27980);
			Padding = new Padding(1);
			Size = new Size(300, 50);
			ResumeLayout(false);
			PerformLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && hoverImage != null)
			{
				hoverImage.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void on_toggle_action(bool enabled)
		{
			Cursor = (enabled ? Cursors.IBeam : Cursors.Arrow);
			textBox.Enabled = enabled;
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// isHooked becomes true only when ParentForm is a Mapper or ProxySingletonBridge, so
			// later parent changes retry until one is found, and after that no further hooking is
			// tried.
			if (!isHooked)
			{
				HookMapper(ParentForm as Mapper);
				HookProxy(ParentForm as ProxySingletonBridge);
			}
		}

		private void HookMapper(Mapper form)
		{
			if (form != null)
			{
				isHooked = true;
				form.GetBroadcaster().MouseMoved += RefreshHover;
			}
		}

		private void HookProxy(ProxySingletonBridge form)
		{
			if (form != null)
			{
				isHooked = true;
				form.GetBroadcaster().MouseMoved += RefreshHover;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Leave events raised while the pointer only moves onto a child panel or the TextBox
			// are dropped, since the point is still within ClientRectangle.
			if (!ClientRectangle.Contains(PointToClient(MousePosition)))
			{
				base.OnMouseLeave(e);
			}
		}

		public int GetLeftPanelWidth()
		{
			return leftPanel.Width;
		}

		public void SetLeftPanelWidth(int value)
		{
			leftPanel.Width = value;
		}

		public int GetTopPanelHeight()
		{
			return topPanel.Height;
		}

		public void SetTopPanelHeight(int value)
		{
			topPanel.Height = value;
		}

		public int GetRightPanelWidth()
		{
			return rightPanel.Width;
		}

		public void SetRightPanelWidth(int value)
		{
			rightPanel.Width = value;
		}

		public int GetBottomPanelHeight()
		{
			return bottomPanel.Height;
		}

		public void SetBottomPanelHeight(int value)
		{
			bottomPanel.Height = value;
		}

		public string GetInputText()
		{
			return textBox.Text;
		}

		public void SetInputText(string value)
		{
			textBox.Text = value;
			// Non-empty text always shows the TextBox. Empty text hides it only when a placeholder
			// is set, through UpdateTextBoxVisibility.
			if (!string.IsNullOrEmpty(value))
			{
				ShowTextBox();
			}
			else
			{
				UpdateTextBoxVisibility();
			}
		}

		public Font GetInputFont()
		{
			return textBox.Font;
		}

		public void SetInputFont(Font value)
		{
			textBox.Font = value;
		}

		public Color GetInputForeColor()
		{
			return textBox.ForeColor;
		}

		public void SetInputForeColor(Color value)
		{
			textBox.ForeColor = value;
		}

		public Color GetNormalColor()
		{
			return normalColor;
		}

		public void SetNormalColor(Color value)
		{
			// The colour is only stored here and is applied at the next UpdateColors call, such as
			// the next MouseMoved refresh.
			normalColor = value;
		}

		public Color GetHoverColor()
		{
			return hoverColor;
		}

		public void SetHoverColor(Color value)
		{
			hoverColor = value;
		}

		public Bitmap GetHoverImage()
		{
			return hoverImage;
		}

		public void SetHoverImage(Bitmap value)
		{
			// The previous bitmap is disposed, so the caller hands over ownership. Passing the
			// current bitmap again keeps it.
			var bitmap = hoverImage;
			hoverImage = value;
			try
			{
				if (bitmap != null && bitmap != value)
				{
					bitmap.Dispose();
				}
			}
			catch (Exception)
			{
			}
			invoke_refresh();
		}

		public bool GetUsePasswordChar()
		{
			return textBox.UseSystemPasswordChar;
		}

		public void SetUsePasswordChar(bool value)
		{
			textBox.UseSystemPasswordChar = value;
		}

		public string GetPlaceholder()
		{
			return placeholder;
		}

		public void SetPlaceholder(string value)
		{
			placeholder = value;
			invoke_refresh();
		}

		private void UpdateColors()
		{
			// Re-runs itself on the control's thread through Invoke when called from another
			// thread. When IsUIEnabled() is false, the colours are left as they are.
			if (InvokeRequired)
			{
				Invoke(new Action(UpdateColors));
			}
			else if (IsUIEnabled())
			{
				var color = (isHovered ? GetHoverColor() : GetNormalColor());
				BackColor = color;
				textBox.BackColor = color;
			}
		}

		private void RefreshHover()
		{
			// The screen mouse position is tested against the whole client area, so hovering a
			// child panel or the TextBox still counts as hovering this control.
			isHovered = ClientRectangle.Contains(PointToClient(MousePosition));
			if (IsUIEnabled())
			{
				UpdateColors();
			}
		}

		private void FxEffectedTextBox_MouseClick(object sender, MouseEventArgs e)
		{
			// Only left clicks made while IsUIEnabled() is true open the input.
			if (e.Button == MouseButtons.Left)
			{
				if (IsUIEnabled())
				{
					if (!textBox.Visible)
					{
						textBox.Visible = true;
					}
					textBox.Select();
				}
			}
		}

		private void textBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+A selects all text before subscribers see the key.
			if (e.Control && e.KeyCode == Keys.A)
			{
				textBox.SelectAll();
			}
			if (keyDownHandler != null)
			{
				keyDownHandler(this, e);
			}
		}

		private void textBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (previewKeyDownHandler != null)
			{
				previewKeyDownHandler(this, e);
				// Checked after subscribers run, and only when there are any. Setting IsInputKey
				// delivers the key to the TextBox as input instead of treating it as a navigation
				// key.
				if (TokenReaderList.IsPlainTabPreview(e))
				{
					e.IsInputKey = true;
				}
			}
		}

		private void FxEffectedTextBox_Paint(object sender, PaintEventArgs e)
		{
			if (!string.IsNullOrEmpty(placeholder) && !textBox.Visible)
			{
				Brush brush = new SolidBrush(ObserverConsumer.disabledTextColor);
				try
				{
					var format = new StringFormat();
					format.LineAlignment = StringAlignment.Center;
					// Drawn one pixel past the left and top panels; with both at 15, that is
					// 16,16, where the TextBox sits.
					e.Graphics.DrawString(placeholder, textBox.Font, brush, GetLeftPanelWidth() + 1, GetTopPanelHeight() + 1);
					format.Dispose();
				}
				finally
				{
					if (brush != null)
					{
						brush.Dispose();
					}
				}
			}
			// The hover image is drawn at the origin at its own size, after the placeholder, so it
			// sits on top of it.
			if (isHovered && hoverImage != null)
			{
				e.Graphics.DrawImage(hoverImage, 0, 0, hoverImage.Width, hoverImage.Height);
			}
		}

		private void textBox_GotFocus(object sender, EventArgs e)
		{
			ShowTextBox();
		}

		private void textBox_LostFocus(object sender, EventArgs e)
		{
			UpdateTextBoxVisibility();
		}

		private void ShowTextBox()
		{
			if (!textBox.Visible)
			{
				textBox.Visible = true;
			}
		}

		private void UpdateTextBoxVisibility()
		{
			// Without a placeholder the TextBox keeps its current visibility. With one, it stays
			// visible only while it has text; for example, losing focus with empty text hides it
			// and the placeholder shows.
			if (string.IsNullOrEmpty(placeholder))
			{
				return;
			}
			textBox.Visible = !string.IsNullOrEmpty(textBox.Text);
		}

		internal void FocusTextBox()
		{
			// Made visible first, since a hidden TextBox cannot take focus.
			ShowTextBox();
			textBox.Select();
		}

		internal static bool TestWrapper()
		{
			return true;
		}

		internal static bool EnableWrapper()
		{
			return false;
		}
	}
}
