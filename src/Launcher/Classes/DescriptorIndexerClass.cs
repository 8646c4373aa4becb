/*
 * A custom-drawn checkbox: it keeps a box bitmap, check bitmaps, caption text, font and colour,
 * draws them in its Paint handler and flips its checked state on left clicks. Each setter for
 * drawn state ends by calling invoke_refresh. Setters that replace a bitmap or the font dispose
 * the previous object, so the control owns whatever is passed in, and an object must not be used
 * after something else replaces it. Painting goes caption first, then the box, then the mark, so
 * later images cover the text where they overlap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SoldeRo.Consumers;
using Launcher.Mocks;

namespace Launcher.Classes
{
	public class DescriptorIndexerClass : FilterCandidateMock
	{
		/// <summary>
		/// Drawn at the control's top-left corner on every paint; when null, DrawBitmap skips it.
		/// </summary>
		private Bitmap boxImage;

		private Bitmap checkImage;

		private Bitmap disabledCheckImage;

		/// <summary>
		/// Top-left position of the check mark, relative to the control rather than to the box
		/// image.
		/// </summary>
		private Point checkOffset;

		private bool isChecked;

		private string text;

		/// <summary>
		/// X is the caption's left edge. Y is its vertical centre because the paint handler uses
		/// centred line alignment, so Y = 9 centres text on an 18-pixel-high control.
		/// </summary>
		private Point textLocation;

		private Font textFont;

		private Color textColor;

		public DescriptorIndexerClass()
		{
			InitializeComponent();
			isChecked = false;
			checkOffset = new Point(0, 0);
			textColor = Color.White;
			// A copy rather than base.Font itself, because SetTextFont disposes the font it
			// replaces.
			textFont = new Font(base.Font.FontFamily, base.Font.Size, base.Font.Style);
			textLocation = new Point(0, 0);
			base.Cursor = Cursors.Hand;
			base.Paint += FxCheckBox_Paint;
			base.MouseClick += FxCheckBox_MouseClick;
		}

		private void InitializeComponent()
		{
			base.SuspendLayout();
			Name = "FxCheckBox";
			Size = new Size(18, 18);
			base.ResumeLayout(false);
		}

		public bool IsChecked()
		{
			return isChecked;
		}

		public void SetChecked(bool value)
		{
			isChecked = value;
			invoke_refresh();
		}

		public int GetCheckOffsetX()
		{
			return checkOffset.X;
		}

		public void SetCheckOffsetX(int value)
		{
			checkOffset.X = value;
			invoke_refresh();
		}

		public int GetCheckOffsetY()
		{
			return checkOffset.Y;
		}

		public void SetCheckOffsetY(int value)
		{
			checkOffset.Y = value;
			invoke_refresh();
		}

		public Bitmap GetBoxImage()
		{
			return boxImage;
		}

		public void SetBoxImage(Bitmap value)
		{
			// The old reference is kept so the new bitmap is stored before the old one is
			// disposed. Any exception from Dispose is swallowed, so the refresh below still runs.
			Image image = boxImage;
			boxImage = value;
			try
			{
				if (image != null)
				{
					image.Dispose();
				}
			}
			catch (Exception)
			{
			}
			invoke_refresh();
		}

		public Bitmap GetCheckImage()
		{
			return checkImage;
		}

		public void SetCheckImage(Bitmap value)
		{
			Image image = checkImage;
			checkImage = value;
			try
			{
				if (image != null)
				{
					image.Dispose();
				}
			}
			catch (Exception)
			{
			}
			invoke_refresh();
		}

		public Bitmap GetDisabledCheckImage()
		{
			return disabledCheckImage;
		}

		public void SetDisabledCheckImage(Bitmap value)
		{
			Image image = disabledCheckImage;
			disabledCheckImage = value;
			try
			{
				if (image != null)
				{
					image.Dispose();
				}
			}
			catch (Exception)
			{
			}
			invoke_refresh();
		}

		public string GetCaption()
		{
			return text;
		}

		public void SetCaption(string value)
		{
			text = value;
			invoke_refresh();
		}

		public int GetTextX()
		{
			return textLocation.X;
		}

		public void SetTextX(int value)
		{
			textLocation.X = value;
			invoke_refresh();
		}

		public int GetTextY()
		{
			return textLocation.Y;
		}

		public void SetTextY(int value)
		{
			textLocation.Y = value;
			invoke_refresh();
		}

		public Color GetTextColor()
		{
			return textColor;
		}

		public void SetTextColor(Color value)
		{
			textColor = value;
			invoke_refresh();
		}

		public Font GetTextFont()
		{
			return textFont;
		}

		public void SetTextFont(Font value)
		{
			// Unlike the bitmap setters, this disposal is not wrapped in try/catch, so an
			// exception from Dispose skips the refresh.
			Font font = textFont;
			textFont = value;
			if (font != null)
			{
				font.Dispose();
			}
			invoke_refresh();
		}

		protected override void on_toggle_action(bool enabled)
		{
			// The cursor shows whether clicks will toggle: a hand when enabled, an arrow
			// otherwise.
			base.Cursor = (enabled ? Cursors.Hand : Cursors.Arrow);
			invoke_refresh();
		}

		private void FxCheckBox_MouseClick(object sender, MouseEventArgs e)
		{
			// Only the left button toggles, and only while IsUIEnabled() is true.
			if (e.Button == MouseButtons.Left && IsUIEnabled())
			{
				// Goes through SetChecked so the toggle also triggers the refresh.
				SetChecked(!isChecked);
			}
		}

		private void FxCheckBox_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			if (!string.IsNullOrEmpty(text))
			{
				using (Brush brush = new SolidBrush(IsUIEnabled() ? textColor : ObserverConsumer.disabledTextColor))
				{
					StringFormat stringFormat = new StringFormat();
					stringFormat.LineAlignment = StringAlignment.Center;
					e.Graphics.DrawString(text, textFont, brush, textLocation.X, textLocation.Y, stringFormat);
				}
			}
			// The box is drawn after the caption, so its pixels cover any overlapping text.
			DrawBitmap(e.Graphics, 0, 0, boxImage);
			if (isChecked)
			{
				Graphics graphics = e.Graphics;
				int x = checkOffset.X;
				int y = checkOffset.Y;
				// The disabled mark is used only when IsUIEnabled() is false and one has been set.
				// Otherwise checkImage is drawn.
				Bitmap mark = (!IsUIEnabled() && disabledCheckImage != null) ? disabledCheckImage : checkImage;
				DrawBitmap(graphics, x, y, mark);
			}
		}

		/// <summary>
		/// Passing the bitmap's own width and height draws it at its pixel size, whatever
		/// resolution is stored in the image.
		/// </summary>
		private void DrawBitmap(Graphics graphics, int x, int y, Bitmap bitmap)
		{
			if (bitmap == null)
			{
				return;
			}
			graphics.DrawImage(bitmap, x, y, bitmap.Width, bitmap.Height);
		}

		/// <summary>
		/// Returns the constant true and reads no state.
		/// </summary>
		internal static bool LoginAttribute()
		{
			return true;
		}

		/// <summary>
		/// Returns the constant false and reads no state.
		/// </summary>
		internal static bool GetAttribute()
		{
			return false;
		}
	}
}
