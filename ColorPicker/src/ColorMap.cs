using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ColorPicker
{
    /// <summary>
    /// A saturation (left to right) by value (bottom to top) plane of one hue, with a marker that
    /// a click or drag moves.
    /// </summary>
    public class ColorMap : Control
    {
        private const int markerRadius = 4;

        private Bitmap backgroundImage;
        private ColorMapMode mode = ColorMapMode.HSV;
        private double modeValueHue = 0;
        private double saturationPercent = 0;
        private double valuePercent = 0;

        /// <summary>
        /// Held while the bitmap is swapped, painted or freed.
        /// </summary>
        private object syncOnPaint = new object();

        /// <summary>
        /// Constructs a ColorMap control.
        /// </summary>
        public ColorMap()
        {
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);

            UpdateBackgroundImage();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the colour space of the map.
        /// </summary>
        [DefaultValue(ColorMapMode.HSV)]
        [Category("Behavior")]
        public ColorMapMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the hue [0,360] of the plane shown.
        /// </summary>
        [DefaultValue(0.0)]
        [Category("Behavior")]
        public double ModeValueHue
        {
            get
            {
                return modeValueHue;
            }
            set
            {
                value = ColorSlider.ClipValue(value, 0, 360);

                if (modeValueHue != value)
                {
                    modeValueHue = value;
                    UpdateBackgroundImage();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the saturation [0,1] of the marker.
        /// </summary>
        [DefaultValue(0.0)]
        [Category("Behavior")]
        public double SaturationPercent
        {
            get
            {
                return saturationPercent;
            }
            set
            {
                SetPosition(value, valuePercent);
            }
        }

        /// <summary>
        /// Gets or sets the value [0,1] of the marker.
        /// </summary>
        [DefaultValue(0.0)]
        [Category("Behavior")]
        public double ValuePercent
        {
            get
            {
                return valuePercent;
            }
            set
            {
                SetPosition(saturationPercent, value);
            }
        }

        /// <summary>
        /// Gets the saturation of the marker [0,100].
        /// </summary>
        [Browsable(false)]
        public double Saturation
        {
            get
            {
                return saturationPercent * 100;
            }
        }

        /// <summary>
        /// Gets the value of the marker [0,100].
        /// </summary>
        [Browsable(false)]
        public double Value
        {
            get
            {
                return valuePercent * 100;
            }
        }

        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Moves the marker and raises PositionChanged if it moved.
        /// </summary>
        private void SetPosition(double saturation, double value)
        {
            saturation = ColorSlider.ClipValue(saturation, 0, 1);
            value = ColorSlider.ClipValue(value, 0, 1);

            if (saturation == saturationPercent && value == valuePercent)
                return;

            saturationPercent = saturation;
            valuePercent = value;
            Invalidate();
            OnPositionChanged();
        }

        /// <summary>
        /// Moves the marker to a point of the control.
        /// </summary>
        private void SetPosition(Point location)
        {
            SetPosition(
                location.X / (double)Math.Max(1, Width - 1),
                1 - location.Y / (double)Math.Max(1, Height - 1));
        }

        /// <summary>
        /// Redraws the plane of the current hue at the size of the control.
        /// </summary>
        private void UpdateBackgroundImage()
        {
            int w = Math.Max(1, Width);
            int h = Math.Max(1, Height);
            int[] pixels = new int[w * h];

            for (int y = 0; y < h; ++y)
            {
                double value = 1 - y / (double)Math.Max(1, h - 1);

                for (int x = 0; x < w; ++x)
                    pixels[y * w + x] = ColorUtilities.HSVToColor(modeValueHue, x / (double)Math.Max(1, w - 1), value).ToArgb();
            }

            Bitmap image = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            BitmapData data = image.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < h; ++y)
                Marshal.Copy(pixels, y * w, data.Scan0 + y * data.Stride, w);
            image.UnlockBits(data);

            // Only the swap is locked, so a paint never draws a bitmap that is being disposed.
            lock (syncOnPaint)
            {
                if (backgroundImage != null)
                    backgroundImage.Dispose();
                backgroundImage = image;
            }
        }

        #endregion Private Methods

        #region Control Methods

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateBackgroundImage();
        }

        /// <summary>
        /// Frees the bitmap when the control is disposed, e.g. when its form closes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                lock (syncOnPaint)
                    backgroundImage.Dispose();

            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            lock (syncOnPaint)
            {
                e.Graphics.DrawImage(backgroundImage, 0, 0);
            }

            int x = (int)(saturationPercent * (Width - 1));
            int y = (int)((1 - valuePercent) * (Height - 1));
            e.Graphics.DrawEllipse(Pens.Black, x - markerRadius - 1, y - markerRadius - 1, 2 * markerRadius + 2, 2 * markerRadius + 2);
            e.Graphics.DrawEllipse(Pens.White, x - markerRadius, y - markerRadius, 2 * markerRadius, 2 * markerRadius);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            pevent.Graphics.Clear(this.BackColor);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
                SetPosition(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (e.Button == MouseButtons.Left)
                SetPosition(e.Location);
        }

        #endregion Control Methods

        #region Events

        /// <summary>
        /// Occurs when the marker moves, from code or the mouse.
        /// </summary>
        [Category("Behavior")]
        public event EventHandler PositionChanged;
        private void OnPositionChanged()
        {
            if (PositionChanged != null)
                PositionChanged(this, EventArgs.Empty);
        }

        #endregion Events
    }
}
