/*
 * Draws one caption as a clickable text link. The Paint handler picks the colour and font from
 * isHovered and IsUIEnabled(), then draws the caption at textOffset. Mouse enter and leave flip
 * isHovered, and each setter stores its value and then calls invoke_refresh. The control owns its
 * two fonts and disposes a font when a setter replaces it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SoldeRo.Consumers;
using Launcher.Mocks;

namespace Launcher.Classes
{
	public class SetterIndexerClass : FilterCandidateMock
	{
		private bool isHovered;

		private Point textOffset;

		private string caption;

		private Font normalFont;

		private Font hoverFont;

		private Color normalColor;

		private Color hoverColor;

		private Color disabledColor;

		public SetterIndexerClass()
		{
			InitializeComponent();
			isHovered = false;
			caption = string.Empty;
			textOffset = new Point(0, 0);
			// Both fonts are built from the control's Font at construction, and the hover font
			// adds underline, so later changes to Font do not reach them.
			normalFont = new Font(Font.FontFamily, Font.Size, Font.Style);
			hoverFont = new Font(Font.FontFamily, Font.Size, Font.Style | FontStyle.Underline);
			normalColor = Color.FromArgb(77, 163, 207);
			hoverColor = Color.White;
			disabledColor = ObserverConsumer.disabledTextColor;
			Cursor = Cursors.Hand;
			MouseEnter += FxTextButton_MouseEnter;
			MouseLeave += FxTextButton_MouseLeave;
			Paint += FxTextButton_Paint;
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			Name = ContextConsumer.smethod_0(27946);
			Size = new Size(132, 112);
			ResumeLayout(false);
		}

		public int GetTextOffsetX()
		{
			return textOffset.X;
		}

		public void SetTextOffsetX(int value)
		{
			textOffset.X = value;
			invoke_refresh();
		}

		public int GetTextOffsetY()
		{
			return textOffset.Y;
		}

		public void SetTextOffsetY(int value)
		{
			textOffset.Y = value;
			invoke_refresh();
		}

		public string GetCaption()
		{
			return caption;
		}

		public void SetCaption(string value)
		{
			caption = value;
			invoke_refresh();
		}

		public Color GetNormalColor()
		{
			return normalColor;
		}

		public void SetNormalColor(Color value)
		{
			normalColor = value;
			invoke_refresh();
		}

		public Color GetHoverColor()
		{
			return hoverColor;
		}

		public void SetHoverColor(Color value)
		{
			hoverColor = value;
			invoke_refresh();
		}

		public Color GetDisabledColor()
		{
			return disabledColor;
		}

		public void SetDisabledColor(Color value)
		{
			disabledColor = value;
			invoke_refresh();
		}

		public Font GetNormalFont()
		{
			return normalFont;
		}

		public void SetNormalFont(Font value)
		{
			// The replaced font is disposed after the swap, so a font passed in becomes owned by
			// this control and callers must not keep using the old one.
			var font = normalFont;
			normalFont = value;
			if (font != null)
			{
				font.Dispose();
			}
			invoke_refresh();
		}

		public Font GetHoverFont()
		{
			return hoverFont;
		}

		public void SetHoverFont(Font value)
		{
			var font = hoverFont;
			hoverFont = value;
			if (font != null)
			{
				font.Dispose();
			}
			invoke_refresh();
		}

		private void FxTextButton_Paint(object sender, PaintEventArgs e)
		{
			// An empty or null caption paints nothing. For example, enabled and hovered draws
			// white underlined text, while enabled and not hovered draws RGB 77,163,207 in the
			// normal font.
			if (!string.IsNullOrEmpty(caption))
			{
				// When IsUIEnabled() is false, the disabled colour and the normal font are used, and
				// hover is ignored.
				var color = (IsUIEnabled() ? (isHovered ? hoverColor : normalColor) : disabledColor);
				Font font = ((IsUIEnabled() && isHovered) ? hoverFont : normalFont);
				Brush brush = new SolidBrush(color);
				try
				{
					e.Graphics.DrawString(caption, font, brush, textOffset.X, textOffset.Y);
				}
				finally
				{
					if (brush != null)
					{
						brush.Dispose();
					}
				}
			}
		}

		private void FxTextButton_MouseEnter(object sender, EventArgs e)
		{
			// isHovered is updated even while disabled, so the right state shows once the control
			// is enabled again; only the refresh is skipped.
			isHovered = true;
			if (IsUIEnabled())
			{
				invoke_refresh();
			}
		}

		private void FxTextButton_MouseLeave(object sender, EventArgs e)
		{
			isHovered = false;
			if (IsUIEnabled())
			{
				invoke_refresh();
			}
		}

		protected override void on_toggle_action(bool enabled)
		{
			Cursor = (enabled ? Cursors.Hand : Cursors.Arrow);
		}

		internal static bool PushWrapper()
		{
			return true;
		}

		internal static bool ConcatWrapper()
		{
			return false;
		}
	}
}
