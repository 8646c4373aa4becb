/*
 * A composite control: its own normal, disabled and hover images come from resources, a child
 * button sits inside it, and it paints a caption over itself. Left clicks on the child are
 * forwarded to subscribers through the InsertIdentifier event, but only while the control is
 * enabled. Most public methods are pass-through accessors, either for the caption's text,
 * position, colour and font or for the child's bounds, images and image offsets. Enabling or
 * disabling this control passes the same state on to the child.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Launcher.Dictionaries;

namespace SoldeRo.Resolver
{
	public class AccountIdentifierResolver : FieldManagerDic
	{
		/// <summary>
		/// Stays null until InitializeComponent runs, which is why the constructor calls it before
		/// subscribing to the click.
		/// </summary>
		private FieldManagerDic innerButton;

		private string text;

		private Point textLocation;

		private Color textColor;

		private Font textFont;

		public AccountIdentifierResolver()
		{
			InitializeComponent();
			innerButton.MouseClick += innerButton_MouseClick;
			// Starts empty, so Paint draws no caption until CollectIdentifier sets some text.
			text = string.Empty;
			textLocation = new Point(0, 0);
			textColor = Color.White;
			// A copy rather than base.Font itself, because DefineIdentifier disposes the font it
			// replaces.
			textFont = new Font(base.Font.FontFamily, base.Font.Size, base.Font.Style);
			base.Paint += FxDualButton_Paint;
		}

		/// <summary>
		/// Receives this control, the child button and the click's mouse arguments.
		/// </summary>
		internal event Action<AccountIdentifierResolver, FieldManagerDic, MouseEventArgs> InsertIdentifier;

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AccountIdentifierResolver));
			innerButton = new FieldManagerDic();
			SuspendLayout();
			innerButton.BackColor = Color.Transparent;
			innerButton.SetNormalImage((Bitmap)componentResourceManager.GetObject("FxButton_0.ile"));
			innerButton.Cursor = Cursors.Hand;
			innerButton.SetDisabledImage((Bitmap)componentResourceManager.GetObject("FxButton_0.ile1"));
			innerButton.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 129);
			innerButton.SetHoverImage((Bitmap)componentResourceManager.GetObject("FxButton_0.ile2"));
			innerButton.SetImageOffsetX(0);
			innerButton.SetImageOffsetY(0);
			innerButton.Location = new Point(264, 18);
			innerButton.Name = "FxButton_0";
			innerButton.Size = new Size(21, 21);
			innerButton.TabIndex = 0;
			SetNormalImage((Bitmap)componentResourceManager.GetObject("FxBackImage.ile"));
			Controls.Add(innerButton);
			SetDisabledImage((Bitmap)componentResourceManager.GetObject("$this.BackgroundImage"));
			SetHoverImage((Bitmap)componentResourceManager.GetObject("FxFrame.ile"));
			Name = "FxDualButton";
			Size = new Size(300, 57);
			ResumeLayout(false);
		}

		protected override void on_toggle_action(bool enabled)
		{
			// The base runs first, then the child gets the same flag, so both controls stay in the
			// same enabled state.
			base.on_toggle_action(enabled);
			innerButton.toggle_ui(enabled);
		}

		public string ManageIdentifier()
		{
			return text;
		}

		public void CollectIdentifier(string value)
		{
			text = value;
			invoke_refresh();
		}

		public int StartIdentifier()
		{
			return textLocation.X;
		}

		public void LoginIdentifier(int value)
		{
			textLocation.X = value;
			invoke_refresh();
		}

		public int RegisterIdentifier()
		{
			return textLocation.Y;
		}

		public void AddIdentifier(int value)
		{
			textLocation.Y = value;
			invoke_refresh();
		}

		public Color OrderIdentifier()
		{
			return textColor;
		}

		public void AssetIdentifier(Color value)
		{
			textColor = value;
			invoke_refresh();
		}

		public Font LogoutIdentifier()
		{
			return textFont;
		}

		/// <summary>
		/// Stores the new font before disposing the old one, so the control takes ownership of the
		/// passed font.
		/// </summary>
		public void DefineIdentifier(Font value)
		{
			Font font = textFont;
			textFont = value;
			if (font != null)
			{
				font.Dispose();
			}
			invoke_refresh();
		}

		public int AwakeIdentifier()
		{
			return innerButton.Left;
		}

		/// <summary>
		/// The child-geometry setters change the child's own properties and do not call
		/// invoke_refresh, unlike the caption setters.
		/// </summary>
		public void DisableIdentifier(int value)
		{
			innerButton.Left = value;
		}

		public int CalcIdentifier()
		{
			return innerButton.Top;
		}

		public void CreateIdentifier(int value)
		{
			innerButton.Top = value;
		}

		public int ResolveIdentifier()
		{
			return innerButton.Width;
		}

		public void EnableIdentifier(int value)
		{
			innerButton.Width = value;
		}

		public int RateIdentifier()
		{
			return innerButton.Height;
		}

		public void DestroyIdentifier(int value)
		{
			innerButton.Height = value;
		}

		public Bitmap ChangeIdentifier()
		{
			return innerButton.GetNormalImage();
		}

		/// <summary>
		/// Image replacement is passed to the child, so any disposal of the old bitmap depends on
		/// the child's setters.
		/// </summary>
		public void VerifyIdentifier(Bitmap value)
		{
			innerButton.SetNormalImage(value);
		}

		public Bitmap CancelIdentifier()
		{
			return innerButton.GetHoverImage();
		}

		public void UpdateIdentifier(Bitmap value)
		{
			innerButton.SetHoverImage(value);
		}

		public Bitmap CustomizeIdentifier()
		{
			return innerButton.GetDisabledImage();
		}

		public void PrintIdentifier(Bitmap value)
		{
			innerButton.SetDisabledImage(value);
		}

		public int SearchIdentifier()
		{
			return innerButton.GetImageOffsetX();
		}

		public void RemoveIdentifier(int value)
		{
			innerButton.SetImageOffsetX(value);
		}

		public int InterruptIdentifier()
		{
			return innerButton.GetImageOffsetY();
		}

		public void DeleteIdentifier(int value)
		{
			innerButton.SetImageOffsetY(value);
		}

		private void innerButton_MouseClick(object sender, MouseEventArgs e)
		{
			// Raised for left clicks only, only while IsUIEnabled() is true, and only when a
			// subscriber is attached.
			if (e.Button == MouseButtons.Left && IsUIEnabled() && InsertIdentifier != null)
			{
				InsertIdentifier(this, innerButton, e);
			}
		}

		private void FxDualButton_Paint(object sender, PaintEventArgs e)
		{
			if (!string.IsNullOrEmpty(text))
			{
				// Unlike the checkbox caption, this colour does not change with IsUIEnabled().
				using (Brush brush = new SolidBrush(textColor))
				{
					StringFormat stringFormat = new StringFormat();
					stringFormat.LineAlignment = StringAlignment.Center;
					// The Point converts implicitly to PointF. Because of the centred line
					// alignment, textLocation.Y is the caption's vertical centre.
					e.Graphics.DrawString(text, textFont, brush, textLocation, stringFormat);
				}
			}
		}

		/// <summary>
		/// Returns the constant true and reads no state.
		/// </summary>
		internal static bool RevertAttribute()
		{
			return true;
		}

		/// <summary>
		/// Returns the constant false and reads no state.
		/// </summary>
		internal static bool RunWrapper()
		{
			return false;
		}
	}
}
