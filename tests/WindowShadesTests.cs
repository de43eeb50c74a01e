/*
 * Tests the tray program that covers the screen with a tinted overlay. It checks the overlay's
 * defaults, the tray and menu actions, Escape hotkeys, the startup registry value, the colour
 * dialog and eye dropper, and two helper types. Private members are reached by reflection: Field
 * reads instance fields, and Setting reads and writes the program's Settings.Default. Handlers are
 * invoked directly or menu items clicked with PerformClick. WithOverlay resets the settings and
 * shows a FormMain. After each test it closes every open form and stops both hooks, so each test
 * starts from the defaults. Real key and pointer input goes through
 * ExceptionReporterTests.Xdotool, and Pump polls a condition while pumping messages.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ColorPicker;
using Microsoft.Win32;
using WindowShades;
using Xunit;

namespace Tests
{
    public class WindowShadesTests
    {
        /// <summary>
        /// The per-user startup list that the start-with-Windows menu item writes to.
        /// </summary>
        private const string runKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

        /// <summary>
        /// A static constructor runs before any test in the class, so the key exists before any
        /// test reads it.
        /// </summary>
        static WindowShadesTests()
        {
            // Windows always has this key; the start script makes it in Mono's file registry.
            Registry.CurrentUser.CreateSubKey(runKey).Close();
        }

        /// <summary>
        /// Settings.Default is fetched once through reflection and shared by all tests. That is why
        /// WithOverlay calls Reset before each test.
        /// </summary>
        private static readonly object settings = typeof(FormMain).Assembly
            .GetType("WindowShades.Properties.Settings").GetProperty("Default").GetValue(null);

        /// <summary>
        /// Property names are looked up at run time, so a misspelt name throws when it is used.
        /// </summary>
        private static object Setting(string name)
        {
            return settings.GetType().GetProperty(name).GetValue(settings);
        }

        private static void Setting(string name, object value)
        {
            settings.GetType().GetProperty(name).SetValue(settings, value);
        }

        /// <summary>
        /// Reads non-public instance fields only. A field of another type fails the cast.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Checks the condition before each round and returns quietly on timeout, leaving the
        /// verdict to the caller's assertion.
        /// </summary>
        private static void Pump(Func<bool> done, int milliseconds = 3000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); !done() && DateTime.Now < end;)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs a test on a started overlay with the default settings, and closes it after.
        /// </summary>
        private static void WithOverlay(Action<FormMain> test)
        {
            // Reset comes before the form is created, so the form reads the defaults.
            settings.GetType().GetMethod("Reset").Invoke(settings, null);
            FormMain form = new FormMain();
            try
            {
                form.Show();
                Pump(() => form.Visible);
                test(form);
            }
            finally
            {
                // Close is skipped when the test itself disposed the form, as the exit test does.
                if (!form.IsDisposed)
                    form.Close();
                // The first commit leaves the hooks running after the overlay closes.
                Field<MouseKeyboardLibrary.MouseHook>(form, "mouse").Stop();
                Field<MouseKeyboardLibrary.KeyboardHook>(form, "keyboard").Stop();
                // Copied first, because closing a form changes Application.OpenForms while it is
                // being enumerated.
                foreach (Form other in Application.OpenForms.Cast<Form>().ToArray())
                    other.Close();
                Application.DoEvents();
            }
        }

        [Fact]
        public void StartCoversTheScreenInTheDefaultShade()
        {
            WithOverlay(form =>
            {
                // The default shade is hue 158, saturation 1 and value 0.48, shown at 0.48
                // opacity.
                Assert.Equal(ColorUtilities.HSVToColor(158, 1, 0.48).ToArgb(), form.BackColor.ToArgb());
                Assert.Equal(0.48, form.Opacity, 2);
                Assert.Equal(Screen.PrimaryScreen.Bounds, form.Bounds);
                Assert.True(form.IsOverlayVisible);
                Assert.Equal(new Size(607, 376), Setting("FormColorSettingsSize"));
            });
        }

        [Fact]
        public void ADisplayChangeRefitsTheOverlay()
        {
            WithOverlay(form =>
            {
                // The overlay is shrunk first, so the refit can be seen.
                form.Bounds = new Rectangle(10, 10, 50, 50);
                // The handler is called with a null sender and the Desktop category, as for a
                // display change.
                typeof(FormMain).GetMethod("SystemEvents_UserPreferenceChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { null, new UserPreferenceChangedEventArgs(UserPreferenceCategory.Desktop) });
                Assert.Equal(Screen.PrimaryScreen.Bounds, form.Bounds);
            });
        }

        [Fact]
        public void TrayLeftClickAndMenuToggleTheOverlay()
        {
            WithOverlay(form =>
            {
                MethodInfo trayClick = typeof(FormMain).GetMethod("notifyIcon1_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                // A right click leaves the overlay as it is; only the left button toggles it.
                trayClick.Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
                Assert.True(form.IsOverlayVisible);
                trayClick.Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                Assert.False(form.IsOverlayVisible);
                // Hiding the overlay also hides the form.
                Assert.False(form.Visible);

                Field<ToolStripMenuItem>(form, "toggleShadesToolStripMenuItem").PerformClick();
                Assert.True(form.IsOverlayVisible);
                Assert.True(form.Visible);
            });
        }

        [Fact]
        public void ASecondStartTogglesTheRunningOverlay()
        {
            WithOverlay(form =>
            {
                // A second Main in the same process toggles the running overlay. The change shows
                // only after pumping, so it arrives through the message loop.
                WindowShades.Program.Main();
                Pump(() => !form.IsOverlayVisible);
                Assert.False(form.IsOverlayVisible);

                WindowShades.Program.Main();
                Pump(() => form.IsOverlayVisible);
                Assert.True(form.IsOverlayVisible);
            });
        }

        [Fact]
        public void ThreeEscapesResetTheSettings()
        {
            WithOverlay(form =>
            {
                // Hidden first, so showing it again proves the reset ran. Hue 10 is set in memory
                // only.
                form.HideOverlay();
                Setting("Hue", 10d);
                for (int i = 0; i < 3; ++i)
                    ExceptionReporterTests.Xdotool("keydown Escape sleep 0.05 keyup Escape sleep 0.05");
                Pump(() => form.IsOverlayVisible);
                Assert.True(form.IsOverlayVisible);
                Assert.Equal(158d, Setting("Hue"));
            });
        }

        [Fact]
        public void SixEscapesEndTheProgram()
        {
            // Run as its own process, with the tray that test.sh starts, so its exit is seen.
            string exe = typeof(FormMain).Assembly.Location;
            // Windows already named WindowShades are left out, so only the new program's window is
            // awaited.
            string[] existing = ExceptionReporterTests.Windows("^WindowShades$");
            using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
            {
                try
                {
                    ExceptionReporterTests.WaitForNewWindow("^WindowShades$", existing);
                    for (int i = 0; i < 6; ++i)
                        ExceptionReporterTests.Xdotool("keydown Escape sleep 0.05 keyup Escape sleep 0.05");
                    // Up to ten seconds for the exit, then exit code 0.
                    Assert.True(program.WaitForExit(10000));
                    Assert.Equal(0, program.ExitCode);
                }
                finally
                {
                    if (!program.HasExited)
                        program.Kill();
                }
            }
        }

        [Fact]
        public void StartWithWindowsWritesAndRemovesTheRunValue()
        {
            WithOverlay(form =>
            {
                ToolStripMenuItem item = Field<ToolStripMenuItem>(form, "startWithWindowsToolStripMenuItem");
                // Unchecked by default, so the first click turns the entry on.
                Assert.False(item.Checked);
                item.PerformClick();
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(runKey))
                    Assert.Equal(Application.ExecutablePath, key.GetValue("WindowShades"));
                item.PerformClick();
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(runKey))
                    Assert.Null(key.GetValue("WindowShades"));
            });
        }

        [Fact]
        public void ColorSettingsPreviewSaveAndReload()
        {
            WithOverlay(form =>
            {
                ToolStripMenuItem open = Field<ToolStripMenuItem>(form, "colorSettingsToolStripMenuItem");
                open.PerformClick();
                FormColorSettings dialog = Field<FormColorSettings>(form, "formColorSettings");
                // The first opening centres the dialog, and Save starts disabled.
                Assert.Equal(FormStartPosition.CenterScreen, dialog.StartPosition);
                Button save = Field<Button>(dialog, "saveButton");
                Assert.False(save.Enabled);

                Field<ColorTrackBar>(dialog, "hueRedColorTrackBar").Value = 200;
                // A slider move previews on the overlay at once, before any save, and enables
                // Save.
                Assert.Equal(ColorUtilities.HSVToColor(200, 1, 0.48).ToArgb(), form.BackColor.ToArgb());
                Assert.True(save.Enabled);
                Field<ColorTrackBar>(dialog, "opacityColorTrackBar").Value = 70;
                // Opacity 70 on the 0 to 100 slider gives 0.70 on the form.
                Assert.Equal(0.70, form.Opacity, 2);

                save.PerformClick();
                // Saving disables Save again and stores hue and opacity as doubles.
                Assert.False(save.Enabled);
                Assert.Equal(200d, (double)Setting("Hue"), 6);
                Assert.Equal(70d, (double)Setting("Opacity"), 6);

                // Unsaved changes are dropped on close: the overlay goes back to what is stored.
                Field<ColorTrackBar>(dialog, "valueBlueColorTrackBar").Value = 90;
                // The location is set so that the later reopening can check that it was kept.
                dialog.Location = new Point(50, 60);
                // Disabled so closing asks no unsaved-changes question.
                save.Enabled = false;
                dialog.Close();
                // The overlay returns to the stored value of 0.48, not the unsaved 90.
                Assert.Equal(ColorUtilities.HSVToColor(200, 1, 0.48).ToArgb(), form.BackColor.ToArgb());

                // The RGB colour space is restored from the settings, and the place is kept.
                Setting("FormColorSettingsColorSpaceSelectedIndex", 1);
                open.PerformClick();
                // The field is read again because the reopened dialog is a new instance.
                dialog = Field<FormColorSettings>(form, "formColorSettings");
                Assert.Equal("Red", Field<GroupBox>(dialog, "hueRedGroupBox").Text);
                // In RGB mode the first slider holds the red channel of the stored colour.
                Assert.Equal(ColorUtilities.HSVToColor(200, 1, 0.48).R, Field<ColorTrackBar>(dialog, "hueRedColorTrackBar").Value);
                // Manual placement with the position remembered from the previous close.
                Assert.Equal(FormStartPosition.Manual, dialog.StartPosition);
                Assert.Equal(new Point(50, 60), dialog.Location);
            });
        }

        [Fact]
        public void EyeDropperFollowsTheScreenColourWhileItsButtonIsHeld()
        {
            WithOverlay(form =>
            {
                // The dialog stays above the overlay, so the press reaches the dropper; the
                // sampling thread hides the overlay and shows it again.
                Field<ToolStripMenuItem>(form, "colorSettingsToolStripMenuItem").PerformClick();
                FormColorSettings dialog = Field<FormColorSettings>(form, "formColorSettings");
                // Each sample is applied on the window's thread, as the sliders' own changes are.
                int otherThreads = 0, own = Thread.CurrentThread.ManagedThreadId;
                dialog.ShadeChanged += (sender, e) => otherThreads += Thread.CurrentThread.ManagedThreadId != own ? 1 : 0;
                using (Form sample = new Form())
                {
                    sample.BackColor = Color.FromArgb(40, 80, 200);
                    sample.StartPosition = FormStartPosition.Manual;
                    // The pointer is later moved to (50, 50), inside this form.
                    sample.Bounds = new Rectangle(0, 0, 100, 100);
                    sample.Show();
                    // A fixed half second of pumping, time for the sample form to be painted.
                    Pump(() => false, 500);

                    Button dropper = Field<Button>(dialog, "eyeDropperButton");
                    Point press = dropper.PointToScreen(new Point(dropper.Width / 2, dropper.Height / 2));
                    double hue, saturation, value;
                    // The expected shade, worked out from the sample's colour.
                    ColorUtilities.ColorToHSV(sample.BackColor, out hue, out saturation, out value);
                    try
                    {
                        // The button is pressed and held; it is released only in the finally
                        // block.
                        ExceptionReporterTests.Xdotool("mousemove " + press.X + " " + press.Y + " mousedown 1");
                        // Waits until the overlay sees the left button down.
                        Pump(() => form.IsLeftMouseButtonDown);
                        ExceptionReporterTests.Xdotool("mousemove 50 50");
                        // Samples keep arriving while the button is held, so the wait ends once
                        // the hue is within a degree.
                        Pump(() => Math.Abs(dialog.Shade.Hue - hue) < 1);
                        Assert.False(form.Visible);
                    }
                    finally
                    {
                        ExceptionReporterTests.Xdotool("mouseup 1");
                        Pump(() => !form.IsLeftMouseButtonDown);
                        // The sampling thread ends its last round before the dialog is closed.
                        Thread sampling = Field<Thread>(dialog, "eyeDropperThread");
                        Pump(() => sampling == null || !sampling.IsAlive);
                    }

                    Assert.Equal(hue, dialog.Shade.Hue, 0);
                    // The shade keeps saturation on a 0 to 100 scale, so the 0 to 1 result is
                    // scaled up.
                    Assert.Equal(saturation * 100, dialog.Shade.Saturation, 0);
                    Pump(() => form.Visible);
                    Assert.True(form.Visible);
                    // Shown from the sampling thread, the overlay still answers a toggle.
                    form.ToggleOverlay();
                    Assert.False(form.Visible);
                    Button save = Field<Button>(dialog, "saveButton");
                    Assert.True(save.Enabled);
                    // No unsaved-changes question when the test closes the dialog.
                    save.Enabled = false;
                    Assert.Equal(0, otherThreads);
                }
            });
        }

        [Fact]
        public void HintsAndAboutOpenOneOfEachAtATime()
        {
            WithOverlay(form =>
            {
                // Each item is clicked twice; the second clicks must not open more windows.
                for (int i = 0; i < 2; ++i)
                {
                    Field<ToolStripMenuItem>(form, "shortcutsToolStripMenuItem").PerformClick();
                    Field<ToolStripMenuItem>(form, "aboutToolStripMenuItem").PerformClick();
                }
                Assert.Single(Application.OpenForms.OfType<FormHintsAndTips>());
                Assert.Single(Application.OpenForms.OfType<FormAbout>());
            });
        }

        [Fact]
        public void ExitClosesTheProgram()
        {
            WithOverlay(form =>
            {
                Field<ToolStripMenuItem>(form, "exitToolStripMenuItem").PerformClick();
                // Exit disposes the form, so WithOverlay skips its Close.
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void TryAgainRetriesThenGivesUp()
        {
            int calls = 0;
            // Two retries after the first try make three calls. The delay is zero, and false is
            // returned once all fail.
            Assert.False(TryUtilities.TryAgain(2, 0, () => { calls++; throw new Exception(); }));
            Assert.Equal(3, calls);

            calls = 0;
            // The overload without counts retries after a failure and returns true when the second
            // call succeeds.
            Assert.True(TryUtilities.TryAgain(() => { if (++calls < 2) throw new Exception(); }));
            Assert.Equal(2, calls);

            // A null action, a negative retry count and a negative second number are each rejected
            // with their own exception type.
            Assert.Throws<ArgumentNullException>(() => TryUtilities.TryAgain(null));
            Assert.Throws<ArgumentException>(() => TryUtilities.TryAgain(-1, () => { }));
            Assert.Throws<ArgumentOutOfRangeException>(() => TryUtilities.TryAgain(0, -2, () => { }));
        }

        [Fact]
        public void ShadeClampsComparesByValueAndClonesApart()
        {
            // Hue 400 is held at 360, saturation -5 at 0 and value 150 at 100. Opacity 48 is
            // inside its range.
            WindowShade shade = new WindowShade(400, -5, 150, 48);
            Assert.Equal(360, shade.Hue);
            Assert.Equal(0, shade.Saturation);
            Assert.Equal(100, shade.Value);

            WindowShade copy = shade.Clone();
            Assert.True(copy == shade);
            // Distinct leaves one item, so Equals and GetHashCode agree for equal shades.
            Assert.Single(new[] { shade, copy }.Distinct());
            // Changing the copy leaves the original at 48, so Clone gives a separate object.
            copy.Opacity = 10;
            Assert.True(copy != shade);
            Assert.Equal(48, shade.Opacity);
            Assert.False(shade.Equals(null));
        }
    }
}
