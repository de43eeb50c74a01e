/*
 * Implements a slider whose track is a color gradient chosen by ColorSliderMode, drawn
 * horizontally or vertically between two white arrow markers. The position is held as valuePercent
 * in [0,1] and valueRanged in [Minimum, Maximum]. Every change goes through SetPosition(double),
 * which clips, snaps to eighths while Shift is held, raises ValueChanged and queues a repaint.
 * Gradient-changing properties queue ThreadedRefresh on the thread pool, which moves to the UI
 * thread before rebuilding and refreshing. UpdateBackgroundImage, OnPaint and Dispose share the
 * syncOnPaint lock, so the bitmap is never replaced or freed mid-draw.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace ColorPicker
{
    /// <summary>
    /// Chooses which gradient UpdateBackgroundImage draws; the Red, Green and Blue modes also make
    /// SetPosition floor the ranged value to a whole number.
    /// </summary>
    public enum ColorSliderMode
    {
        Hue,
        Saturation,
        Value,
        Red,
        Green,
        Blue,
        Opacity
    }

    public class ColorSlider : Control
    {
        /// <summary>
        /// The arrows live in a 5 px margin on every side; the bordered track starts at this offset
        /// and the gradient one pixel further in.
        /// </summary>
        private const int padding = 5;      // arrow padding amount
        private const int doublePadding = padding + padding; // double arrow padding

        /// <summary>
        /// Gradient bitmap, 12 px smaller than the control in each direction (two 5 px margins plus
        /// a 1 px border on each side); read by OnPaint and replaced by UpdateBackgroundImage, both
        /// under syncOnPaint.
        /// </summary>
        private Bitmap backgroundImage;
        /// <summary>
        /// Range of Value; the defaults of 0 to 360 match the hue scale. SetRange keeps minimum
        /// strictly below maximum.
        /// </summary>
        private double maximum = 360;
        private double minimum = 0;
        private Orientation orientation;
        /// <summary>
        /// valuePercent is the position used for drawing; valueRanged is derived from it as
        /// valuePercent * (maximum - minimum) + minimum.
        /// </summary>
        private double valuePercent;
        private double valueRanged;
        private ColorSliderMode mode = ColorSliderMode.Hue;
        /// <summary>
        /// Fixed hue and second HSV component for the Saturation and Value gradients: in Saturation
        /// mode modeValuePercent is the value, in Value mode it is the saturation.
        /// </summary>
        private double modeValueHue = 0;
        private double modeValuePercent = 1;

        #region Control Public Methods

        /// <summary>
        /// Constructs a Slider Control.
        /// </summary>
        public ColorSlider()
        {
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);

            // The first paint may come before the rebuild that a resize queues, so the control
            // starts with a bitmap to draw.
            UpdateBackgroundImage();
        }

        /// <summary>
        /// Frees unmanaged resources held by the ColorSlider.
        /// </summary>
        ~ColorSlider()
        {
            if (backgroundImage != null)
                backgroundImage.Dispose();

            if (checkerBrush != null)
                checkerBrush.Dispose();

            if (shiftKeyDashedLinePen != null)
                shiftKeyDashedLinePen.Dispose();

            if (sliderJoinerHorizontalDashedLinePen != null)
                sliderJoinerHorizontalDashedLinePen.Dispose();

            if (sliderJoinerVerticalDashedLinePen != null)
                sliderJoinerVerticalDashedLinePen.Dispose();

            if (backgroundPen != null)
                backgroundPen.Dispose();
        }

        /// <summary>
        /// Frees the bitmap, pens and brush when the control is disposed, e.g. when its form
        /// closes; Dispose keeps the finalizer above from running.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs first so that IsDisposed is already true when a queued rebuild later takes the
            // lock and checks it.
            base.Dispose(disposing);

            // Under the lock of UpdateBackgroundImage, which skips a rebuild queued before this.
            if (disposing)
                lock (syncOnPaint)
                    foreach (IDisposable resource in new IDisposable[] { backgroundImage, checkerBrush, shiftKeyDashedLinePen, sliderJoinerHorizontalDashedLinePen, sliderJoinerVerticalDashedLinePen, backgroundPen })
                        resource.Dispose();
        }

        /// <summary>
        /// Clips a number within a specified ranged.
        /// </summary>
        public static double ClipValue(double value, double min, double max)
        {
            // NaN and negative infinity map to min and positive infinity to max; ClipValue(1.3, 0,
            // 1) returns 1 and ClipValue(NaN, 0, 360) returns 0.
            if (double.IsNaN(value) || double.IsNegativeInfinity(value) || value < min)
                return min;

            if (double.IsPositiveInfinity(value) || value > max)
                return max;

            return value;
        }

        /// <summary>
        /// This method recreates the bitmap used for the background of the control. The bitmap is redrawn
        /// according to several parameters of the ColorSlider, such as orientation, mode, width, height,
        /// padding and more.
        /// </summary>
        private void UpdateBackgroundImage()
        {
            // Held for the whole rebuild, so OnPaint cannot draw a bitmap that is being disposed,
            // and Dispose cannot free backgroundPen or checkerBrush mid-loop.
            lock (syncOnPaint)
            {
                // A rebuild queued on the thread pool can arrive after Dispose; by then the pens
                // and brush it would use are freed.
                if (IsDisposed)
                    return;

                // An InvalidOperationException while drawing ends the rebuild quietly, and the
                // bitmap keeps whatever was drawn by then.
                try
                {
                    if (backgroundImage != null)
                        backgroundImage.Dispose();
                    // A 200 x 30 control gives a 188 x 18 bitmap; the clamp to 1 keeps tiny
                    // controls from asking for a zero-size Bitmap.
                    backgroundImage = new Bitmap(
                        Math.Max(1, Width - doublePadding - 2),
                        Math.Max(1, Height - doublePadding - 2),
                        System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                    int h = backgroundImage.Height;
                    int w = backgroundImage.Width;

                    using (Graphics g = Graphics.FromImage(backgroundImage))
                    {
                        if (orientation == Orientation.Horizontal)
                        {
                            // Held as a double so the divisions below are floating point; with an
                            // int, x / w would be 0 for every column.
                            double localW = w;

                            if (mode == ColorSliderMode.Hue)
                            {
                                for (int x = 0; x < w; ++x)
                                {
                                    // Hue advances 360 / w degrees per column: w = 180 gives 2
                                    // degrees per column, so x = 45 is hue 90.
                                    _hue = x * (360 / localW);
                                    backgroundPen.Color = ColorUtilities.HSVToColor(_hue, 1, 1);
                                    g.DrawLine(backgroundPen, x, 0, x, h);
                                }
                            }
                            else if (mode == ColorSliderMode.Saturation)
                            {
                                for (int x = 0; x < w; ++x)
                                {
                                    // Runs from 0 at the left toward 1, with modeValueHue and
                                    // modeValuePercent as the fixed hue and value.
                                    _saturation = x / localW;
                                    backgroundPen.Color = ColorUtilities.HSVToColor(modeValueHue, _saturation, modeValuePercent);
                                    g.DrawLine(backgroundPen, x, 0, x, h);
                                }
                            }
                            else if (mode == ColorSliderMode.Value)
                            {
                                for (int x = 0; x < w; ++x)
                                {
                                    _value = x / localW;
                                    backgroundPen.Color = ColorUtilities.HSVToColor(modeValueHue, modeValuePercent, _value);
                                    g.DrawLine(backgroundPen, x, 0, x, h);
                                }
                            }
                            else if (mode == ColorSliderMode.Red)
                            {
                                for (int x = 0; x < w; ++x)
                                {
                                    // Scaled toward 255 and truncated: w = 256 and x = 128 give
                                    // 127.5, drawn with red 127.
                                    _red = x / localW * 255;
                                    backgroundPen.Color = Color.FromArgb((int)_red, 0, 0);
                                    g.DrawLine(backgroundPen, x, 0, x, h);
                                }
                            }
                            else if (mode == ColorSliderMode.Green)
                            {
                                for (int x = 0; x < w; ++x)
                                {
                                    _green = x / localW * 255;
                                    backgroundPen.Color = Color.FromArgb(0, (int)_green, 0);
                                    g.DrawLine(backgroundPen, x, 0, x, h);
                                }
                            }
                            else if (mode == ColorSliderMode.Blue)
                            {
                                for (int x = 0; x < w; ++x)
                                {
                                    _blue = x / localW * 255;
                                    backgroundPen.Color = Color.FromArgb(0, 0, (int)_blue);
                                    g.DrawLine(backgroundPen, x, 0, x, h);
                                }
                            }
                            else
                            {
                                // Drawn first so the black alpha ramp laid over it shows how
                                // transparent each column is.
                                g.FillRectangle(checkerBrush, 0, 0, w, h);

                                for (int x = 0; x < w; ++x)
                                {
                                    // Alpha rises from 0 at the left toward 255 at the right.
                                    _opacity = x * (255 / localW);
                                    backgroundPen.Color = Color.FromArgb((int)_opacity, Color.Black);
                                    g.DrawLine(backgroundPen, x, 0, x, h);
                                }
                            }

                        }
                        else // orientation == Orientation.Vertical
                        {
                            // Repeats the same gradients row by row, each rising from top to
                            // bottom.
                            double localH = h;

                            if (mode == ColorSliderMode.Hue)
                            {
                                for (int y = 0; y < h; ++y)
                                {
                                    _hue = y * (360 / localH);
                                    backgroundPen.Color = ColorUtilities.HSVToColor(_hue, 1, 1);
                                    g.DrawLine(backgroundPen, 0, y, w, y);
                                }
                            }
                            else if (mode == ColorSliderMode.Saturation)
                            {
                                for (int y = 0; y < h; ++y)
                                {
                                    _saturation = y / localH;
                                    backgroundPen.Color = ColorUtilities.HSVToColor(modeValueHue, _saturation, modeValuePercent);
                                    g.DrawLine(backgroundPen, 0, y, w, y);
                                }
                            }
                            else if (mode == ColorSliderMode.Value)
                            {
                                for (int y = 0; y < h; ++y)
                                {
                                    _value = y / localH;
                                    backgroundPen.Color = ColorUtilities.HSVToColor(modeValueHue, modeValuePercent, _value);
                                    g.DrawLine(backgroundPen, 0, y, w, y);
                                }
                            }
                            else if (mode == ColorSliderMode.Red)
                            {
                                for (int y = 0; y < h; ++y)
                                {
                                    _red = y / localH * 255;
                                    backgroundPen.Color = Color.FromArgb((int)_red, 0, 0);
                                    g.DrawLine(backgroundPen, 0, y, w, y);
                                }
                            }
                            else if (mode == ColorSliderMode.Green)
                            {
                                for (int y = 0; y < h; ++y)
                                {
                                    _green = y / localH * 255;
                                    backgroundPen.Color = Color.FromArgb(0, (int)_green, 0);
                                    g.DrawLine(backgroundPen, 0, y, w, y);
                                }
                            }
                            else if (mode == ColorSliderMode.Blue)
                            {
                                for (int y = 0; y < h; ++y)
                                {
                                    _blue = y / localH * 255;
                                    backgroundPen.Color = Color.FromArgb(0, 0, (int)_blue);
                                    g.DrawLine(backgroundPen, 0, y, w, y);
                                }
                            }
                            else
                            {
                                g.FillRectangle(checkerBrush, 0, 0, w, h);

                                for (int y = 0; y < h; ++y)
                                {
                                    _opacity = y * (255 / localH);
                                    backgroundPen.Color = Color.FromArgb((int)_opacity, Color.Black);
                                    g.DrawLine(backgroundPen, 0, y, w, y);
                                }
                            }
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        #endregion Control Public Methods

        /// <summary>
        /// Guards backgroundImage and the drawing resources. UpdateBackgroundImage can run on a
        /// thread-pool thread when the control has no window handle, so these members can be
        /// reached from two threads.
        /// </summary>
        private object syncOnPaint = new object();

        #region Control Protected Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            // A paint waits here for any rebuild in progress.
            lock (syncOnPaint)
            {
                base.OnPaint(e);

                // Below 11 px the border size Width - 11 or Height - 11 would be negative, so
                // nothing but the cleared background shows.
                if (this.Width < 11 || this.Height < 11)
                    return;

                Graphics g = e.Graphics;

                // On a 200 px wide control the border runs from x = 5 to 194, and the gradient
                // fills x = 6 to 193 inside it.
                g.DrawRectangle(Pens.Silver, padding, padding, Width - doublePadding - 1, Height - doublePadding - 1);
                g.DrawImage(backgroundImage, padding + 1, padding + 1);

                if (orientation == Orientation.Vertical)
                {
                    // The guides show only while Shift is held and the cursor is over the control;
                    // the check runs at paint time, so they appear at the next paint.
                    if ((ModifierKeys & Keys.Shift) != 0 && this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
                    {
                        // Remembered so OnMouseLeave queues a repaint that removes the guides;
                        // once set it stays true.
                        snapLinesDrawn = true;
                        // Nine guides at eighths of the travel, matching the snap in SetPosition;
                        // Height 91 gives a spacing of 10 and lines at y = 5, 15, up to 85.
                        float overRange = (Height - 11) / 8f;
                        float y = padding;

                        for (int i = 0; i <= 8; ++i)
                        {
                            g.DrawLine(shiftKeyDashedLinePen, padding, (int)y, Width - padding - 1, (int)y);
                            y += overRange;
                        }
                    }

                    // The 10 px arrow band starts at valuePercent * (Height - 11), so its centre
                    // moves from y = 5 at 0 to Height - 6 at 1; Height 111 at 0.5 puts the band at
                    // 50 and the joiner at 55.
                    Rectangle arrowContainer = new Rectangle(0, (int)(valuePercent * (Height - 11)), Width - 1, doublePadding);

                    // The dashed joiner crosses the gradient between the arrow tips, from x = 10
                    // to Width - 11.
                    g.DrawLine(
                        sliderJoinerVerticalDashedLinePen,
                        doublePadding,
                        arrowContainer.Y + padding,
                        Width - 11,
                        arrowContainer.Y + padding);

                    // Seven-point outline along the left edge with its tip at (X + 9, Y + 5),
                    // pointing into the track.
                    Point[] left = new Point[] 
                    {
                        new Point(arrowContainer.X                    , arrowContainer.Y + 1),
                        new Point(arrowContainer.X + 1                , arrowContainer.Y),
                        new Point(arrowContainer.X + 4                , arrowContainer.Y),
                        new Point(arrowContainer.X + 9                , arrowContainer.Y + 5),
                        new Point(arrowContainer.X + 4                , arrowContainer.Bottom),
                        new Point(arrowContainer.X + 1                , arrowContainer.Bottom),
                        new Point(arrowContainer.X                    , arrowContainer.Bottom - 1)
                    };

                    g.FillPolygon(Brushes.White, left);
                    g.DrawPolygon(Pens.Black, left);

                    // Mirror of the left arrow along the right edge, tip at (Right - 9, Y + 5).
                    Point[] right = new Point[] 
                    { 
                        new Point(arrowContainer.Right                    , arrowContainer.Y + 1), 
                        new Point(arrowContainer.Right - 1                , arrowContainer.Y), 
                        new Point(arrowContainer.Right - 4                , arrowContainer.Y), 
                        new Point(arrowContainer.Right - 9                , arrowContainer.Y + 5), 
                        new Point(arrowContainer.Right - 4                , arrowContainer.Bottom), 
                        new Point(arrowContainer.Right - 1                , arrowContainer.Bottom), 
                        new Point(arrowContainer.Right                    , arrowContainer.Bottom - 1)
                    };

                    g.FillPolygon(Brushes.White, right);
                    g.DrawPolygon(Pens.Black, right);
                }
                else // orientation == Orientation.Horizontal
                {
                    if ((ModifierKeys & Keys.Shift) != 0 && this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
                    {
                        snapLinesDrawn = true;
                        float overRange = (Width - 11) / 8f;
                        float x = padding;

                        for (int i = 0; i <= 8; ++i)
                        {
                            g.DrawLine(shiftKeyDashedLinePen, (int)x, padding, (int)x, Height - padding - 1);
                            x += overRange;
                        }
                    }

                    // Same mapping on the x axis: Width 211 at 0.5 puts the band at x = 100 and
                    // the joiner at 105.
                    Rectangle arrowContainer = new Rectangle((int)(valuePercent * (Width - 11)), 0, doublePadding, Height - 1);

                    g.DrawLine(
                        sliderJoinerHorizontalDashedLinePen,
                        arrowContainer.X + padding,
                        doublePadding,
                        arrowContainer.X + padding,
                        Height - 11);

                    // Arrow on the top edge, tip at (X + 5, Y + 9) pointing down into the track.
                    Point[] up = new Point[] 
                    { 
                        new Point(arrowContainer.X + 9                      , arrowContainer.Y), 
                        new Point(arrowContainer.X + doublePadding          , arrowContainer.Y + 1), 
                        new Point(arrowContainer.X + doublePadding          , arrowContainer.Y + 4), 
                        new Point(arrowContainer.X + padding                , arrowContainer.Y + 9), 
                        new Point(arrowContainer.X                          , arrowContainer.Y + 4), 
                        new Point(arrowContainer.X                          , arrowContainer.Y + 1), 
                        new Point(arrowContainer.X + 1                      , arrowContainer.Y) 
                    };

                    g.FillPolygon(Brushes.White, up);
                    g.DrawPolygon(Pens.Black, up);

                    // Arrow on the bottom edge, tip at (X + 5, Bottom - 9) pointing up.
                    Point[] down = new Point[] 
                    { 
                        new Point(arrowContainer.X + 9                      , arrowContainer.Bottom), 
                        new Point(arrowContainer.X + doublePadding          , arrowContainer.Bottom - 1), 
                        new Point(arrowContainer.X + doublePadding          , arrowContainer.Bottom - 4), 
                        new Point(arrowContainer.X + padding                , arrowContainer.Bottom - 9), 
                        new Point(arrowContainer.X                          , arrowContainer.Bottom - 4), 
                        new Point(arrowContainer.X                          , arrowContainer.Bottom - 1), 
                        new Point(arrowContainer.X + 1                      , arrowContainer.Bottom) 
                    };

                    g.FillPolygon(Brushes.White, down);
                    g.DrawPolygon(Pens.Black, down);
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The margins outside the border, where the arrows move, show this BackColor.
            pevent.Graphics.Clear(this.BackColor);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The bitmap size follows the control size, so a rebuild (true) is queued rather than
            // run inside the resize.
            ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadedRefresh), true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // A left click jumps the slider to the cursor; dragging then continues in OnMouseMove.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
                SetPosition(e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Repaint only (false); with the cursor outside, OnPaint draws no guides.
            if (snapLinesDrawn)
                ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadedRefresh), false);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Dragging past either end clips the position to 0 or 1 in SetPosition.
            if (e.Button == MouseButtons.Left)
                SetPosition(e.Location);
        }

        #endregion Control Protected Methods

        #region ColorSlider Private Methods

        /// <summary>
        /// Sets the range of the ColorSlider.
        /// </summary>
        private void SetRange(double minValue, double maxValue)
        {
            // A zero-width range is ignored, which keeps maximum - minimum nonzero for
            // SetRangedPosition.
            if (minValue == maxValue)
                return;

            // The arguments may come in either order: Maximum = -10 with Minimum 0 calls
            // SetRange(0, -10) and leaves the range -10 to 0.
            double max = Math.Max(minValue, maxValue);
            double min = Math.Min(minValue, maxValue);

            minValue = min;
            maxValue = max;

            if (minimum != minValue || maximum != maxValue)
            {
                minimum = minValue;
                maximum = maxValue;

                // The value is clamped into the new range and the percent recomputed from it; 180
                // in 0 to 360 becomes 100 when the range changes to 0 to 100, at percent 1.
                if (valueRanged < minimum)
                    valueRanged = minimum;
                else if (valueRanged > maximum)
                    valueRanged = maximum;

                SetRangedPosition(valueRanged);
            }
        }

        /// <summary>
        /// Sets the position of the slider from a value between [Minimum, Maximum].
        /// </summary>
        private void SetRangedPosition(double value)
        {
            // 90 in 0 to 360 gives 0.25. The result goes through the ValuePercent setter, so
            // clipping, Shift snapping and RGB flooring all apply.
            ValuePercent = (value - minimum) / (maximum - minimum);
        }

        /// <summary>
        /// Sets the position of th slider by point.
        /// </summary>
        private void SetPosition(Point mouseLocation)
        {
            // The travel is the border span minus 1 px, and Math.Max(1, ...) keeps the divisor
            // positive on tiny controls; at Height 111, Y = 55 gives (55 - 5) / 100 = 0.5.
            if (orientation == Orientation.Vertical)
                SetPosition((mouseLocation.Y - padding) / (double)Math.Max(1, (Height - doublePadding - 1)));
            else
                SetPosition((mouseLocation.X - padding) / (double)Math.Max(1, (Width - doublePadding - 1)));
        }

        /// <summary>
        /// Sets the position of the slider from a value between [0,1].
        /// </summary>
        private void SetPosition(double value)
        {
            value = ClipValue(value, 0, 1);

            // While Shift is held the position rounds to the nearest eighth, so 0.3 becomes
            // Math.Round(2.4) / 8 = 0.25; this also holds when ValuePercent or Value is set from
            // code during that time.
            if ((ModifierKeys & Keys.Shift) != 0)
                value = Math.Round(value * 8, 0) / 8;

            // An unchanged position raises no event and queues no repaint.
            if (value == valuePercent)
                return;

            valuePercent = value;
            // 0.5 in 0 to 360 gives 180.
            valueRanged = valuePercent * (maximum - minimum) + minimum;

            // RGB modes keep whole channel values: 0.5 in 0 to 255 gives 127.5, stored as 127,
            // while valuePercent keeps 0.5.
            if (mode == ColorSliderMode.Red || mode == ColorSliderMode.Green || mode == ColorSliderMode.Blue)
                valueRanged = Math.Floor(valueRanged);

            // Raised on the caller's thread before the repaint is queued, so handlers can already
            // read the new Value.
            OnValueChanged();

            // Repaint only (false); the gradient does not depend on the position.
            ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadedRefresh), false);
        }

        /// <summary>
        /// Synchronized thread safe method for redrawing the control.
        /// </summary>
        private void ThreadedRefresh(object obj)
        {
            // Thread-pool callers arrive here off the UI thread. The call re-posts itself to the
            // UI thread before touching the bitmap or calling Refresh, while the control has a
            // window to post to; without one (not yet shown, or already closed) the bitmap is
            // rebuilt here, unless the control is disposed, and there is nothing to repaint.
            // The argument is a boxed bool: true rebuilds the gradient bitmap first, false only
            // repaints.
            if (InvokeRequired && IsHandleCreated)
            {
                try
                {
                    this.BeginInvoke(new MethodInvoker(
                        delegate { ThreadedRefresh(obj); }));
                }
                catch (InvalidOperationException)
                {
                    // The window closed in the meantime (ObjectDisposedException is one of
                    // these), so there is nothing left to repaint.
                }
                return;
            }

            if ((bool)obj)
                UpdateBackgroundImage();

            Refresh();
        }

        #endregion ColorSlider Private Methods


        #region Properties

        /// <summary>
        /// Gets or sets the maximum value of the ColorSlider.
        /// </summary>
        [DefaultValue(360.0)]
        [RefreshProperties(RefreshProperties.All)]
        [Category("Behavior")]
        [Description("The maximum value for the position of the slider on the control.")]
        public double Maximum
        {
            get 
            {
                return maximum;
            }
            set
            {
                // NaN is ignored; SetRange orders the pair, so a maximum below the minimum becomes
                // the new minimum.
                if (double.IsNaN(value))
                    return;

                if (maximum != value)
                    SetRange(minimum, value);
            }
        }


        /// <summary>
        /// Gets or sets the minimum value of the ColorSlider.
        /// </summary>
        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(0.0)]
        [Description("The minimum value for the position of the slider on the control.")]
        public double Minimum
        {
            get 
            {
                return minimum; 
            }
            set 
            {
                if (double.IsNaN(value))
                    return;
                
                // A minimum above maximum makes SetRange swap them, turning the old maximum into
                // the minimum.
                if (minimum != value)
                    SetRange(value, maximum);
            }
        }

        /// <summary>
        /// Gets or sets the orientation of the ColorSlider.
        /// </summary>
        [DefaultValue(Orientation.Horizontal)]
        [RefreshProperties(RefreshProperties.All)]
        [Category("Behavior")]
        [Description("The sliding direction of the control.")]
        public Orientation Orientation
        {
            get 
            {
                return orientation; 
            }
            set 
            {
                // The gradient is drawn along the orientation, so a rebuild (true) is queued.
                if (orientation != value)
                {
                    orientation = value;

                    ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadedRefresh), true);
                }
            }
        }

        /// <summary>
        /// Gets or sets the slider position between 0 and 1.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Category("Behavior")]
        [DefaultValue(0.0)]
        [Description("The position of the slider between [0,1].")]
        public double ValuePercent
        {
            get 
            {
                return valuePercent;
            }
            set 
            {
                // Clipped first so the equality check compares with what SetPosition would store;
                // Shift snapping still happens there.
                value = ClipValue(value, 0, 1);

                if (valuePercent != value)
                    SetPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the slider position between minimum and maximum.
        /// </summary>
        [Description("The position of the slider between [Minimum, Maximum].")]
        [Category("Behavior")]
        [DefaultValue(0.0)]
        [RefreshProperties(RefreshProperties.All)]
        public double Value
        {
            get 
            {
                return valueRanged;
            }
            set 
            {
                // In RGB modes the stored Value is floored: setting 100.7 in 0 to 255 reads back
                // as 100.
                value = ClipValue(value, minimum, maximum);

                if (valueRanged != value)
                    SetRangedPosition(value);
            }
        }

        /// <summary>
        /// Gets or sets the mode of the ColorSlider.
        /// </summary>
        [DefaultValue(ColorSliderMode.Hue)]
        [Description("Configures the slider for a desired task.")]
        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.All)]
        public ColorSliderMode Mode
        {
            get 
            {
                return mode;
            }
            set 
            {
                // Each mode draws a different gradient, so a rebuild is queued; Minimum, Maximum
                // and the position are left as they are.
                if (mode != value)
                {
                    mode = value;

                    ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadedRefresh), true);
                }
            }
        }

        /// <summary>
        /// Gets or sets the hue value used when the mode is set to ColorMode.Saturation or ColorMode.Value.
        /// </summary>
        [DefaultValue(0.0)]
        [RefreshProperties(RefreshProperties.All)]
        [Category("Behavior")]
        [Description("Sets the hue for use when the Mode property is set to ColorMode.Saturation or ColorMode.Value between [0,360].")]
        public double ModeValueHue
        {
            get 
            {
                return modeValueHue;
            }
            set 
            {
                // Clipped to [0,360]; only the Saturation and Value gradients use it, so other
                // modes skip the rebuild.
                value = ClipValue(value, 0, 360);

                if (modeValueHue != value)
                {
                    modeValueHue = value;

                    if (mode == ColorSliderMode.Saturation || mode == ColorSliderMode.Value)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadedRefresh), true);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value used when the mode is set to ColorMode.Saturation or ColorMode.Value.
        /// </summary>
        [DefaultValue(1.0)]
        [Description("Sets the value which is used differentially depending on if the Mode property is set to ColorMode.Saturation or ColorMode.Value between [0,1].")]
        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.All)]
        public double ModeValuePercent
        {
            get 
            {
                return modeValuePercent;
            }
            set 
            {
                // Clipped to [0,1]; as with ModeValueHue, other modes skip the rebuild.
                value = ClipValue(value, 0, 1);

                if (modeValuePercent != value)
                {
                    modeValuePercent = value;

                    if (mode == ColorSliderMode.Saturation || mode == ColorSliderMode.Value)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadedRefresh), true);
                }
            }
        }
        #endregion Properties

        #region Member Fields

        /// <summary>
        /// Hatch of translucent white and fully transparent cells, which draws the faint dotted
        /// snap guides.
        /// </summary>
        private Pen shiftKeyDashedLinePen = 
            new Pen(new HatchBrush(
                HatchStyle.SmallCheckerBoard, 
                Color.FromArgb(80, Color.White), 
                Color.FromArgb(0, 0, 0, 0)));

        /// <summary>
        /// Alternating white and black cells keep the joiner visible over light and dark parts of
        /// the gradient.
        /// </summary>
        private Pen sliderJoinerHorizontalDashedLinePen =
            new Pen(new HatchBrush(
                HatchStyle.NarrowHorizontal,
                Color.FromArgb(255, Color.White),
                Color.FromArgb(255, Color.Black)));

        private Pen sliderJoinerVerticalDashedLinePen =
            new Pen(new HatchBrush(
                HatchStyle.NarrowVertical,
                Color.FromArgb(255, Color.White),
                Color.FromArgb(255, Color.Black)));

        /// <summary>
        /// Recoloured for each column or row of the gradient; only UpdateBackgroundImage uses it,
        /// under the lock.
        /// </summary>
        private Pen backgroundPen = new Pen(Color.Black);

        /// <summary>
        /// Silver and gray checkerboard behind the opacity ramp.
        /// </summary>
        private HatchBrush checkerBrush = new HatchBrush(
            HatchStyle.LargeCheckerBoard,
            Color.Silver,
            Color.Gray);

        /// <summary>
        /// Loop values of the gradient drawing, written only by UpdateBackgroundImage under the
        /// lock.
        /// </summary>
        private double _hue;
        private double _saturation;
        private double _value;
        private double _red;
        private double _green;
        private double _blue;
        private double _opacity;

        private bool snapLinesDrawn = false;

        #endregion Member Fields

        #region Events

        [Category("Behavior")]
        public event EventHandler ValueChanged;
        /// <summary>
        /// Invoked synchronously on the thread that called SetPosition, which for mouse input is
        /// the UI thread.
        /// </summary>
        private void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        #endregion Events
    }
}
