using System;
using System.Drawing;
using System.Windows.Forms;
using Launcher.Mocks;

namespace Launcher.Dictionaries
{
    /// <summary>
    /// Button drawn from images: the normal image, the image under the pointer and the image while
    /// disabled, each drawn at the image offset.
    /// </summary>
    public class FieldManagerDic : FilterCandidateMock
    {
        private Bitmap normalImage;

        private Bitmap hoverImage;

        private Bitmap disabledImage;

        private Point imageOffset;

        private bool isHovered;

        public FieldManagerDic()
        {
            imageOffset = new Point(0, 0);
            base.Cursor = Cursors.Hand;
            base.Paint += FxButton_Paint;
            base.MouseEnter += (sender, e) => SetHovered(true);
            base.MouseLeave += (sender, e) => SetHovered(false);
        }

        public Bitmap GetNormalImage()
        {
            return normalImage;
        }

        public void SetNormalImage(Bitmap value)
        {
            normalImage = value;
            invoke_refresh();
        }

        public Bitmap GetHoverImage()
        {
            return hoverImage;
        }

        public void SetHoverImage(Bitmap value)
        {
            hoverImage = value;
            invoke_refresh();
        }

        public Bitmap GetDisabledImage()
        {
            return disabledImage;
        }

        public void SetDisabledImage(Bitmap value)
        {
            disabledImage = value;
            invoke_refresh();
        }

        public int GetImageOffsetX()
        {
            return imageOffset.X;
        }

        public void SetImageOffsetX(int value)
        {
            imageOffset.X = value;
            invoke_refresh();
        }

        public int GetImageOffsetY()
        {
            return imageOffset.Y;
        }

        public void SetImageOffsetY(int value)
        {
            imageOffset.Y = value;
            invoke_refresh();
        }

        protected override void on_toggle_action(bool enabled)
        {
            base.Cursor = (enabled ? Cursors.Hand : Cursors.Arrow);
        }

        private void SetHovered(bool value)
        {
            isHovered = value;
            invoke_refresh();
        }

        private void FxButton_Paint(object sender, PaintEventArgs e)
        {
            // The disabled image is used only when one is set, the hover image only while enabled.
            Bitmap image = normalImage;
            if (!IsUIEnabled())
            {
                image = disabledImage ?? normalImage;
            }
            else if (isHovered && hoverImage != null)
            {
                image = hoverImage;
            }
            if (image != null)
            {
                e.Graphics.DrawImage(image, imageOffset.X, imageOffset.Y, image.Width, image.Height);
            }
        }
    }
}
