/*
 * Cycles through the frames of an image along its first frame dimension and returns each frame as
 * a new bitmap over a black background. frameIndex carries the position between NextFrame calls.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Launcher.Exporters
{
	internal class Manager
	{
		private Image image;

		private FrameDimension dimension;

		private int frameCount;

		private int frameIndex;

		internal static Manager Create(Image source)
		{
			return new Manager(source);
		}

		private Manager(Image source)
		{
			image = source;
			// Starting at -1 makes the first NextFrame return frame 0.
			frameIndex = -1;
			dimension = new FrameDimension(source.FrameDimensionsList[0]);
			frameCount = image.GetFrameCount(dimension);
		}

		internal Image NextFrame()
		{
			// Wraps to 0 past the last frame, so with 3 frames successive calls give 0, 1, 2, 0.
			if (++frameIndex >= frameCount || frameIndex < 0)
			{
				frameIndex = 0;
			}
			image.SelectActiveFrame(dimension, frameIndex);
			var bitmap = new Bitmap(image.Width, image.Height);
			var graphics = Graphics.FromImage(bitmap);
			try
			{
				graphics.FillRectangle(Brushes.Black, 0, 0, bitmap.Width, bitmap.Height);
				graphics.DrawImageUnscaled(image, 0, 0);
			}
			finally
			{
				if (graphics != null)
				{
					graphics.Dispose();
				}
			}
			return bitmap;
		}

		internal static bool PrepareWrapper()
		{
			return true;
		}

		internal static bool InsertWrapper()
		{
			return false;
		}
	}
}
