/*
 * Draws a fixed gradient strip as a control. A bitmap the size of the client area minus Padding is
 * rebuilt whenever Mode, Hue, Padding or the size changes, and each paint only copies it in at the
 * padding offset. Hue mode sweeps hue across the width at full saturation and value. Saturation
 * and Value modes sweep that component for the current Hue, and every other mode draws black with
 * rising alpha over a checkerboard. The bar has no mouse or key handling of its own.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace ColorPicker
{
    public enum ColorMapMode
    {
        HSV,
        RGB
    }

    public class ColorBar : Control
    {
        /// <summary>
        /// Replaced by UpdateBackgroundImage, which disposes the previous bitmap first; the
        /// constructor builds the first one, so paints always have a bitmap.
        /// </summary>
        private Bitmap backgroundImage;
        private ColorSliderMode mode;
        private double hue;

        [DefaultValue(ColorSliderMode.Hue)]
        public ColorSliderMode Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                UpdateBackgroundImage();

                Invalidate();
            }
        }

        [DefaultValue(0.0)]
        public double Hue
        {
            get { return hue; }
            set
            {
                // Clamped to [0,360], so 400 is stored as 360. The Hue-mode strip does not use
                // Hue, so in that mode no rebuild is needed.
                hue = Math.Max(0, Math.Min(360, value));

                if (mode != ColorSliderMode.Hue)
                {
                    UpdateBackgroundImage();
                    Invalidate();
                }
            }
        }

        [Category("Layout")]
        [Localizable(true)]
        [Description("Specifies the interior spacing of a control.")]
        public new Padding Padding
        {
            get { return base.Padding; }
            set
            {
                // The bitmap size depends on the padding, so it is rebuilt before the repaint.
                base.Padding = value;
                UpdateBackgroundImage();
                Invalidate();
            }
        }

        /// <summary>
        /// Backdrop for the alpha gradient, so transparency shows as checkerboard through the
        /// black.
        /// </summary>
        private HatchBrush checkerBrush = new HatchBrush(
            HatchStyle.LargeCheckerBoard,
            Color.Black,
            Color.White);

        public ColorBar()
        {
            this.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);

            UpdateBackgroundImage();
        }

        ~ColorBar()
        {
            if (backgroundImage != null)
                backgroundImage.Dispose();

            if (checkerBrush != null)
                checkerBrush.Dispose();
        }

        /// <summary>
        /// Frees the bitmap and brush when the control is disposed, e.g. when its form closes;
        /// Dispose keeps the finalizer above from running.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                backgroundImage.Dispose();
                checkerBrush.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Private Methods
        private double _hue;
        private double _saturation;
        private double _value;
        private double _opacity;

        private void UpdateBackgroundImage()
        {
            if (backgroundImage != null)
                backgroundImage.Dispose();

            // Client size minus padding, never below 1 because a Bitmap cannot have a zero or
            // negative size; a 50 px wide bar with 30 px padding on each side still gets a 1 px
            // bitmap.
            backgroundImage = new Bitmap(
                Math.Max(1, Width - Padding.Horizontal),
                Math.Max(1, Height - Padding.Vertical));

            using (Graphics g = Graphics.FromImage(backgroundImage))
            using (Pen p = new Pen(Color.Black))
            {
                if (mode == ColorSliderMode.Hue)
                {
                    for (int x = 0; x < backgroundImage.Width; ++x)
                    {
                        // With a 180 px bitmap, x = 90 gives hue 180; the last column stays just
                        // below 360.
                        _hue = x * (360.0 / backgroundImage.Width);
                        p.Color = ColorUtilities.HSVToColor(_hue, 1, 1);
                        g.DrawLine(p, x, 0, x, backgroundImage.Height);
                    }
                }
                else if (mode == ColorSliderMode.Saturation)
                {
                    for (int x = 0; x < backgroundImage.Width; ++x)
                    {
                        // Runs from 0 at the left edge toward 1; x = 50 of 100 gives 0.5.
                        _saturation = (double)x / backgroundImage.Width;
                        p.Color = ColorUtilities.HSVToColor(Hue, _saturation, 1);
                        g.DrawLine(p, x, 0, x, backgroundImage.Height);
                    }
                }
                else if (mode == ColorSliderMode.Value)
                {
                    for (int x = 0; x < backgroundImage.Width; ++x)
                    {
                        _value = (double)x / backgroundImage.Width;
                        p.Color = ColorUtilities.HSVToColor(Hue, 1, _value);
                        g.DrawLine(p, x, 0, x, backgroundImage.Height);
                    }
                }
                else
                {
                    g.FillRectangle(
                        checkerBrush,
                        0, 0,
                        backgroundImage.Width,
                        backgroundImage.Height);

                    for (int x = 0; x < backgroundImage.Width; ++x)
                    {
                        // With 100 px, x = 50 gives 127.5, truncated to alpha 127.
                        _opacity = x * (255.0 / backgroundImage.Width);
                        p.Color = Color.FromArgb((int)_opacity, Color.Black);
                        g.DrawLine(p, x, 0, x, backgroundImage.Height);
                    }
                }
            }
        }
        #endregion Private Methods

        #region Control Methods

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // ResizeRedraw already repaints after a resize; rebuilding here gives that paint a
            // bitmap of the new size.
            UpdateBackgroundImage();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Only the bitmap is drawn here; the padding area shows the BackColor cleared by
            // OnPaintBackground.
            e.Graphics.DrawImage(backgroundImage, this.Padding.Left, this.Padding.Top);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            pevent.Graphics.Clear(this.BackColor);
        }

        #endregion Control Methods
    }
}
