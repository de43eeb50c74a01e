/*
 * Tests the colour picker's sliders, track bar, map and bar, its HSV conversions, and reading the
 * screen pixel under the pointer. PressableSlider calls the slider's protected OnMouseDown and
 * OnPaint directly, so most slider tests need no real input and, apart from the first test's
 * CreateControl, no window. Two tests do use the real display. The Shift test holds the real key
 * through ExceptionReporterTests.Xdotool, and the eye-dropper test moves the real pointer. Both
 * wait in bounded loops that pump Application.DoEvents until the X server has caught up.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ColorPicker;
using Xunit;

namespace Tests
{
    public class ColorPickerTests
    {
        /// <summary>
        /// A slider that a test can press as the mouse does, and paint as its window does.
        /// </summary>
        private class PressableSlider : ColorSlider
        {
            /// <summary>
            /// Runs the slider's own press handling for a single left click at client coordinates,
            /// without moving the real pointer.
            /// </summary>
            public void Press(int x, int y)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }

            /// <summary>
            /// The bitmap has the slider's current size, so Width and Height must be above zero.
            /// The caller owns the bitmap and disposes it.
            /// </summary>
            public Bitmap Draw()
            {
                Bitmap bitmap = new Bitmap(Width, Height);
                using (Graphics g = Graphics.FromImage(bitmap))
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                return bitmap;
            }
        }

        [Fact]
        public void SliderClickSetsPositionAndRaisesValueChangedOnce()
        {
            using (PressableSlider slider = new PressableSlider())
            {
                // With a window, the gradient that a resize queues is drawn on the window's
                // thread when it next handles its messages, so this paint comes before it.
                slider.CreateControl();
                // A width of 111 gives a track 100 pixels long, from 5 to 105. So x = 55 maps to
                // (55 - 5) / 100 = 0.5, and x = 38 maps to 0.33.
                slider.Size = new Size(111, 40);
                // Only the paint's side effect matters, so the bitmap is disposed at once.
                slider.Draw().Dispose();
                int changes = 0;
                // Subscribed after the resize and paint, so only the presses below are counted.
                slider.ValueChanged += (sender, e) => changes++;

                // The track runs from x = 5 to x = Width - 6, so x = 55 is the middle.
                slider.Press(55, 20);
                // A second press at the same point leaves the value unchanged, so the count below
                // stays at one.
                slider.Press(55, 20);

                Assert.Equal(0.5, slider.ValuePercent, 6);
                // Half of the default 0 to 360 range, the same maximum the range test clips 400
                // to.
                Assert.Equal(180, slider.Value, 6);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void ShiftSnapsTheSliderToEighths()
        {
            using (Form form = new Form())
            {
                // Away from the form's corner, where its bounds and its client area differ.
                PressableSlider slider = new PressableSlider { Left = 150, Top = 60, Width = 111, Height = 40 };
                form.Controls.Add(slider);
                Bitmap shifted;
                // Shown before PointToScreen so the screen coordinates are those of a mapped
                // window.
                form.Show();
                // Without a window manager the keys go to the window under the pointer.
                Point over = slider.PointToScreen(new Point(100, 20));
                // Moves the pointer over the slider, waits 0.1 s, then presses Shift.
                ExceptionReporterTests.Xdotool("mousemove " + over.X + " " + over.Y + " sleep 0.1 keydown shift");
                try
                {
                    // Polls up to 20 times, 20 ms apart, until the real key state reaches
                    // Control.ModifierKeys. The loop ends either way, and the assertions then show
                    // whether Shift arrived.
                    for (int i = 0; i < 20 && (Control.ModifierKeys & Keys.Shift) == 0; ++i)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    // x = 38 is 0.33 of the track, which snaps to 0.375.
                    slider.Press(38, 20);
                    // Drawn while Shift is still held, so this bitmap carries the guide lines.
                    shifted = slider.Draw();
                }
                finally
                {
                    // The key is released even when the press fails, and the loop waits for the
                    // release so the next test does not see Shift held.
                    ExceptionReporterTests.Xdotool("keyup shift");
                    for (int i = 0; i < 20 && (Control.ModifierKeys & Keys.Shift) != 0; ++i)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                }

                Assert.Equal(0.375, slider.ValuePercent, 6);
                // The guide line at the first eighth, x = 17, is drawn only while Shift is held.
                Bitmap plain = slider.Draw();
                // 5 + 100 / 8 = 17.5 puts the first eighth at column 17. Rows 6 to 33 are checked,
                // and one changed pixel is enough.
                Assert.Contains(Enumerable.Range(6, 28), y => shifted.GetPixel(17, y) != plain.GetPixel(17, y));
            }
        }

        [Fact]
        public void SliderRangeClipsValueAndKeepsMinimumBelowMaximum()
        {
            ColorSlider slider = new ColorSlider();
            slider.Value = 400;
            Assert.Equal(360, slider.Value);

            // Lowering Maximum below the current value pulls Value down to it, so ValuePercent
            // becomes 1.
            slider.Maximum = 100;
            Assert.Equal(100, slider.Value);
            Assert.Equal(1, slider.ValuePercent);

            // A Minimum above Maximum exchanges the two: Minimum 100, Maximum 200.
            slider.Minimum = 200;
            Assert.Equal(100, slider.Minimum);
            Assert.Equal(200, slider.Maximum);

            // NaN leaves Value at 100, which is both its previous value and the new Minimum.
            slider.Value = double.NaN;
            Assert.Equal(100, slider.Value);
        }

        [Fact]
        public void TrackBarRangeFollowsMode()
        {
            ColorTrackBar trackBar = new ColorTrackBar();
            trackBar.Mode = ColorSliderMode.Opacity;
            trackBar.Value = 48;
            // Opacity mode has a 0 to 100 range, so 48 is 0.48.
            Assert.Equal(0.48, trackBar.ValuePercent, 6);

            trackBar.Mode = ColorSliderMode.Red;
            trackBar.Value = 200.7;
            Assert.Equal(255, trackBar.Maximum);
            // 200.7 becomes 200: Red values are cut to whole numbers, not rounded.
            Assert.Equal(200, trackBar.Value);

            trackBar.Mode = ColorSliderMode.Hue;
            trackBar.Value = 270;
            // 270 / 360 = 0.75 in Hue mode.
            Assert.Equal(0.75, trackBar.ValuePercent, 6);
        }

        [Fact]
        public void MapReportsEveryMoveOnceInBothScales()
        {
            ColorMap map = new ColorMap { Width = 101, Height = 101 };
            int changes = 0;
            map.PositionChanged += (sender, e) => changes++;

            map.SaturationPercent = 0.25;
            // The percent is held to 1 and Value reads 100, so the following set to 1 is no move.
            // The count of two means one of the three sets raised nothing.
            map.ValuePercent = 2;
            map.ValuePercent = 1;

            Assert.Equal(2, changes);
            // The map's scales run 0 to 100, so 0.25 reads as 25.
            Assert.Equal(25, map.Saturation, 6);
            Assert.Equal(100, map.Value, 6);
        }

        [Fact]
        public void BarDrawsTheGradientOfItsModeAtItsHue()
        {
            ColorBar bar = new ColorBar { Width = 100, Height = 10 };
            bar.Mode = ColorSliderMode.Saturation;
            bar.Hue = 240;

            using (Bitmap bitmap = new Bitmap(100, 10))
            {
                // DrawToBitmap paints the bar without showing it in a window.
                bar.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 10));
                Color left = bitmap.GetPixel(0, 5);
                Color right = bitmap.GetPixel(99, 5);

                Assert.Equal(Color.White.ToArgb(), left.ToArgb());
                // The far end is allowed a little red and green, because column 99 may stop short
                // of full saturation.
                Assert.True(right.B == 255 && right.R < 10 && right.G < 10);
            }
        }

        [Theory]
        [InlineData(0, 255, 0, 0)]
        [InlineData(120, 0, 255, 0)]
        [InlineData(240, 0, 0, 255)]
        [InlineData(360, 255, 0, 0)]
        public void HsvToColorGivesThePrimaries(double hue, int r, int g, int b)
        {
            // Hue 360 wraps round to red, like 0.
            Assert.Equal(Color.FromArgb(r, g, b), ColorUtilities.HSVToColor(hue, 1, 1));
        }

        [Fact]
        public void ColorToHsvInvertsHsvToColor()
        {
            // The value round trip only holds to two places, because 0.48 * 255 = 122.4 is stored
            // as 122, and 122 / 255 = 0.478.
            Color color = ColorUtilities.HSVToColor(158, 1, 0.48);
            double h, s, v;
            ColorUtilities.ColorToHSV(color, out h, out s, out v);

            Assert.Equal(158, h, 0);
            Assert.Equal(1, s, 6);
            Assert.Equal(0.48, v, 2);

            // Gray has equal channels, so saturation is 0 and hue is reported as 0.
            ColorUtilities.ColorToHSV(Color.Gray, out h, out s, out v);
            Assert.Equal(0, h);
            Assert.Equal(0, s);
        }

        [Fact]
        public void EyeDropperReadsTheScreenPixelUnderTheMouse()
        {
            using (Form form = new Form())
            {
                form.BackColor = Color.FromArgb(200, 30, 90);
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = new Rectangle(100, 100, 200, 200);
                // The form lies from 100 to 300 on both axes, so the pointer at (200, 200) is over
                // its middle. TopMost keeps other windows from covering it.
                form.TopMost = true;
                form.Show();
                Cursor.Position = new Point(200, 200);
                Color color = Color.Empty;
                // The form may not be painted yet, so the pixel is read up to 50 times, 20 ms
                // apart.
                for (int i = 0; i < 50 && color.ToArgb() != form.BackColor.ToArgb(); ++i)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                    color = EyeDropperUtility.GetPixelAtMousePosition();
                }

                Assert.Equal(form.BackColor.ToArgb(), color.ToArgb());
            }
        }
    }
}
