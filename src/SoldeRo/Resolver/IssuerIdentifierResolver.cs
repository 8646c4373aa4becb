/*
 * Paints a temporary message overlay on the owning form. TryShow stores the text and duration and
 * queues ShowMessage on a thread-pool thread. That thread sets isShowing, invalidates the area,
 * sleeps, then clears the flag and invalidates again. The owner's AfterPaint calls DrawMessage,
 * which fills and labels the rectangle only while the flag is set. ReleaseResources clears the
 * flag and disposes the font and brushes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SoldeRo.Common;

namespace SoldeRo.Resolver
{
    /// <summary>
    /// Draws a tinted rectangle with a message over the owner form for a set number of seconds.
    /// Drawing hooks into the owner's AfterPaint.
    /// </summary>
    internal class IssuerIdentifierResolver
    {
        /// <summary>
        /// Both colours are semi-transparent: the overlay has alpha 150 and the text alpha 200, out
        /// of 255.
        /// </summary>
        private static readonly Color overlayColor;
        private static readonly Color textColor;

        /// <summary>
        /// This is the owner whose AfterPaint drives drawing and whose InvalidateArea requests each
        /// repaint.
        /// </summary>
        private readonly Mapper form;
        private readonly Rectangle bounds;
        private readonly StringFormat textFormat;
        private readonly object syncRoot;

        private Font font;
        private Brush overlayBrush;
        private Brush textBrush;

        private string message;
        private int durationMs;
        private bool isShowing;

        internal IssuerIdentifierResolver(Mapper owner, Rectangle area)
        {
            isShowing = false;
            form = owner;
            form.AfterPaint += DrawMessage;
            bounds = area;
            message = string.Empty;

            textFormat = new StringFormat();
            textFormat.Alignment = StringAlignment.Center;
            textFormat.LineAlignment = StringAlignment.Center;

            // The owner's font family and style are kept, but the size is fixed at 9 points.
            font = new Font(owner.Font.FontFamily, 9f, owner.Font.Style);
            // The overlay brush is not created here but on each show, so before the first show
            // DrawMessage has only the text brush.
            textBrush = new SolidBrush(textColor);

            syncRoot = new object();
            durationMs = 0;
        }

        internal bool TryShow(string text, int seconds)
        {
            // Only one message is shown at a time. While one is on screen a new request is refused
            // and false is returned.
            if (isShowing)
                return false;

            message = text;
            // Seconds are converted to milliseconds for Sleep, so 3 gives 3000. In an unchecked
            // context, values above 2147483 wrap.
            durationMs = seconds * 1000;

            System.Threading.ThreadPool.QueueUserWorkItem(ShowMessage);
            return true;
        }

        internal bool IsShowing()
        {
            return isShowing;
        }

        private void ShowMessage(object state)
        {
            try
            {
                // DrawMessage paints only while this flag is true, so it is set before the first
                // InvalidateArea call and cleared before the second.
                isShowing = true;

                // The brush is created before the first invalidate, so it exists when the
                // triggered repaint reaches DrawMessage.
                overlayBrush = new SolidBrush(overlayColor);
                form.InvalidateArea(bounds);

                // Zero shows and clears at once. A negative value makes Sleep throw; the catch
                // swallows it, the finally clears the flag and the second InvalidateArea call is
                // skipped.
                System.Threading.Thread.Sleep(durationMs);

                isShowing = false;
                form.InvalidateArea(bounds);
            }
            catch (Exception)
            {
            }
            finally
            {
                // This runs on every path, so a failed show never leaves TryShow refusing every
                // later request.
                isShowing = false;
            }
        }

        private void DrawMessage(PaintEventArgs e)
        {
            try
            {
                // This runs on the owner's paint path. Once the flag is false nothing is drawn, so
                // the second invalidate repaints the area without the overlay.
                if (IsShowing())
                {
                    e.Graphics.FillRectangle(overlayBrush, bounds);
                    e.Graphics.DrawString(message, font, textBrush, bounds, textFormat);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Afterwards the font and brushes are null, so any later paint that still sees the flag
        /// set would fail inside DrawMessage's try and draw nothing.
        /// </summary>
        internal void ReleaseResources()
        {
            isShowing = false;

            if (overlayBrush != null)
            {
                SafeDispose(overlayBrush);
                overlayBrush = null;
            }

            if (font != null)
            {
                SafeDispose(font);
                font = null;
            }

            if (textBrush != null)
            {
                SafeDispose(textBrush);
                textBrush = null;
            }
        }

        /// <summary>
        /// Exceptions from Dispose are swallowed, so ReleaseResources always reaches all three
        /// objects.
        /// </summary>
        private void SafeDispose(IDisposable disposable)
        {
            try
            {
                if (disposable != null)
                    disposable.Dispose();
            }
            catch (Exception)
            {
            }
        }

        static IssuerIdentifierResolver()
        {
            overlayColor = Color.FromArgb(150, 255, 65, 28);
            textColor = Color.FromArgb(200, 255, 255, 255);
        }

        internal static bool CalcAttribute()
        {
            return true;
        }

        internal static bool IncludeAttribute()
        {
            return false;
        }
    }
}
