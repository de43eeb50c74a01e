using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Diagnostics;
using WindowShades.Properties;
using MouseKeyboardLibrary;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace WindowShades
{
    /// <summary>
    /// The main form of WindowShades.
    /// </summary>
    public partial class FormMain : Form
    {

        /// <summary>
        /// The default hue is a nice green.
        /// </summary>
        private const double defaultHue = 158;

        /// <summary>
        /// The default saturation.
        /// </summary>
        private const double defaultSaturation = 100;

        /// <summary>
        /// The default value.
        /// </summary>
        private const double defaultValue = 48;

        /// <summary>
        /// The default opacity.
        /// </summary>
        private const double defaultOpacity = 48;

        private readonly Size defaultFormColorSettingsSize = new Size(607, 376);
        /// <summary>
        /// An off-screen point used as a marker for "no stored location".
        /// colorSettingsToolStripMenuItem_Click compares against it and centers the dialog instead
        /// of placing it here.
        /// </summary>
        private readonly Point defaultFormColorSettingsLocation = new Point(10000, 10000);

        /// <summary>
        /// Between pressing this number of <see cref="Keys.Escape"/>s and up to just shy of 
        /// pressing <see cref="escapeKeyPressesNeededForProgramExit"/> <see cref="Keys.Escape"/>s
        /// resets WindowShades back to the default settings.
        /// </summary>
        private const int escapeKeyPressesNeededToTriggerDefaultSettings = 3;

        /// <summary>
        /// Pressing this number of <see cref="Keys.Escape"/> exits WindowShades.
        /// </summary>
        private const int escapeKeyPressesNeededForProgramExit = 6;

        private const int WS_POPUP = unchecked((int)0x80000000);
        private const int WS_VISIBLE = 0x10000000;
        private const int WS_CLIPCHILDREN = 0x02000000;
        private const int WS_CLIPSIBLINGS = 0x04000000;
        private const int WS_EX_LAYERED = 0x00080000;
        private const int WS_EX_TRANSPARENT = 0x00000020;
        private const int WS_EX_TOPMOST = 0x00000008;
        private const int WS_EX_TOOLWINDOW = 0x00000080;
        private const int WS_EX_NOACTIVATE = 0x08000000;

        private const int StyleFlags = WS_POPUP | WS_VISIBLE | WS_CLIPCHILDREN | WS_CLIPSIBLINGS;
        private const int ExStyleFlags = WS_EX_LAYERED | WS_EX_TRANSPARENT | WS_EX_TOPMOST | WS_EX_TOOLWINDOW | WS_EX_NOACTIVATE;

        private static readonly IntPtr HWND_TOP = new IntPtr(0);
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        private const int LWA_ALPHA = 0x00000002;

        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOZORDER = 0x0004;
        private const uint SWP_NOREDRAW = 0x0008;
        private const uint SWP_NOACTIVATE = 0x0010;
        private const uint SWP_FRAMECHANGED = 0x0020;	/* The frame changed: send WM_NCCALCSIZE */
        private const uint SWP_SHOWWINDOW = 0x0040;
        private const uint SWP_HIDEWINDOW = 0x0080;
        private const uint SWP_NOCOPYBITS = 0x0100;
        private const uint SWP_NOOWNERZORDER = 0x0200;	/* Don't do owner Z ordering */
        private const uint SWP_NOSENDCHANGING = 0x0400;	/* Don't send WM_WINDOWPOSCHANGING */

        /// <summary>
        /// These flags reorder only the window. Size, position, activation and painting stay
        /// untouched, so repeating this many times per second does not steal focus or redraw the
        /// tint.
        /// </summary>
        private const uint keepTopMostFlags = SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE | SWP_NOREDRAW | SWP_NOCOPYBITS;

        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(Point point);
        
        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(out Point lpPoint);

        [DllImport("user32", CharSet = CharSet.Auto)]
        private extern static int GetWindowText(IntPtr hWnd, 
            System.Text.StringBuilder lpString, int cch);

        [DllImport("user32", CharSet = CharSet.Auto)]
        private extern static int GetClassName(IntPtr hWnd, 
            System.Text.StringBuilder lpClassName, int nMaxCount);
        
        [DllImport("user32.dll")]
        private static extern bool SetLayeredWindowAttributes(IntPtr hwnd, uint crKey, byte bAlpha, uint dwFlags);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);


        private bool isOverlayVisible = true;

        private CreateParams createParams = new CreateParams();

        /// <summary>
        /// Initializes the form.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();

            // User painting with double buffering and painting only in WM_PAINT avoids flicker
            // when the tint is redrawn.
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);

            // Set the notifyIcon1.Icon to the monitor icon from our resources.
            notifyIcon1.Icon = Resources.Monitor;

            // A change in display preferences triggers a recompute of the overlay bounds so it
            // still covers every monitor.
            SystemEvents.UserPreferenceChanged
                += SystemEvents_UserPreferenceChanged;

            // Begin setting up the window area and bounds.
            SetPositionAndSize();

            bool capturedFloatingChromeTab = false;
            bool beforeFloatingChromeTabOverlayWasVisible = false;

            int escapeKeyPresses = 0;

            // Set up mouse events.
            mouse = new MouseHook();
            mouse.MouseUp += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    isLeftMouseButtonDown = false;
                    if (capturedFloatingChromeTab)
                    {
                        capturedFloatingChromeTab = false;
                        // If the overlay was already off when the drag started, releasing the
                        // button leaves it off.
                        if (beforeFloatingChromeTabOverlayWasVisible)
                        {
                            // ShowOverlay is called from a new background thread rather than
                            // directly inside the hook callback.
                            ThreadStart start = () =>
                                {
                                    ShowOverlay();
                                };
                            Thread showOverlayThread = new Thread(start);
                            showOverlayThread.IsBackground = true;
                            showOverlayThread.Start();
                        }
                    }
                }
            };
            mouse.MouseDown += (sender, e) =>
            {
                // A click between Escapes starts the count over.
                escapeKeyPresses = 0;
                // This is true only for a left press; a press of any other button clears it.
                isLeftMouseButtonDown = e.Button == MouseButtons.Left;
            };
            mouse.MouseMove += (sender, e) =>
            {
                Point mousePos;
                // The window check runs once per drag. After a tab is captured, further moves are
                // skipped until the left button comes up.
                if (isLeftMouseButtonDown
                    && !capturedFloatingChromeTab
                    && GetCursorPos(out mousePos))
                {
                    IntPtr hWnd = WindowFromPoint(mousePos);

                    // This is a bit of a hack: a Chrome tab being dragged around floats in a
                    // window of this class with an empty caption, so the overlay is hidden
                    // while the tab is dragged.
                    if (GetWindowClassName(hWnd).Equals("Chrome_WidgetWin_0")
                        && GetWindowCaption(hWnd).Equals(string.Empty))
                    {
                        // The visibility is remembered before hiding, so the overlay comes back on
                        // release only if it was on when the drag began.
                        capturedFloatingChromeTab = true;
                        beforeFloatingChromeTabOverlayWasVisible
                            = IsOverlayVisible;
                        HideOverlay();
                    }
                }
            };

            // Set up keyboard events.
            keyboard = new KeyboardHook();
            keyboard.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                {
                    escapeKeyPresses++;
                    // Reset fires only on exactly the third press, so presses four and five do
                    // nothing more. The sixth and any later press closes the form. For example,
                    // three Escapes restore the defaults, and three more quit.
                    if (escapeKeyPresses == escapeKeyPressesNeededToTriggerDefaultSettings)
                    {
                        ResetSettings();
                    }
                    else if (escapeKeyPresses >= escapeKeyPressesNeededForProgramExit)
                    {
                        Close();
                    }
                }
                else
                {
                    // Any other key resets the count, so only consecutive Escapes add up. A mouse
                    // down also resets it.
                    escapeKeyPresses = 0;
                }
            };

            // The custom renderer is applied after the menu is built.
            contextMenuStrip1.Renderer = new VistaToolStripRenderer();
        }

        private string GetWindowCaption(IntPtr hWnd)
        {
            // The buffer is capped at 260 characters, so longer captions come back cut to 259. If
            // the call writes nothing, the result is an empty string, which the tab check treats
            // as a match for an empty caption.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(260, 260);
            GetWindowText(hWnd, sb, sb.Capacity);
            return sb.ToString();
        }

        private string GetWindowClassName(IntPtr hWnd)
        {
            // The class name is read into the same 260-character buffer, and it is empty if the
            // call fails.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(260, 260);
            GetClassName(hWnd, sb, sb.Capacity);
            return sb.ToString();
        }

        /// <summary>
        /// A property that establishes the basic window style of WindowShades.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // A single instance is reused and refilled from the current Location and Size on
                // each read, so the window is created covering the bounds that SetPositionAndSize
                // set.
                createParams.X = Location.X;
                createParams.Y = Location.Y;
                createParams.Height = Size.Height;
                createParams.Width = Size.Width;
                createParams.Parent = IntPtr.Zero;
                // The caption is the form's text, by which a second instance finds the overlay.
                createParams.Caption = Text;
                // A popup style means no caption or border.
                createParams.Style = StyleFlags;
                // WS_EX_LAYERED together with WS_EX_TRANSPARENT lets mouse input fall through to
                // the windows underneath. TOOLWINDOW keeps the overlay off the taskbar and the
                // Alt+Tab list, and NOACTIVATE stops it from taking focus.
                createParams.ExStyle = ExStyleFlags;

                return createParams;
            }
        }

        /// <summary>
        /// This method serves as a not-bad hack around problems that arise when a
        /// Silverlight application or a Windows Media Player appears over top of
        /// WindowShades. Because so many .NET forms do not have the capability of showing up
        /// over top of Silverlight applications, the next evolutionary step was to
        /// create a small thread that rapidly and repeatedly sets its own position right over
        /// the top of all other windows.
        /// </summary>
        private void KeepTopMost()
        {
            while (go)
            {
                try
                {
                    // Any failure here, for example while the handle is being torn down, is
                    // swallowed so the loop keeps running until go is cleared.
                    SetWindowPos(Handle, HWND_TOP, 0, 0, 0, 0, keepTopMostFlags);

                    // Rest the thread a millisecond so the loop does not hog the CPU.
                    Thread.Sleep(1);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Starts the <see cref="keepTopMostThread"/> thread and some mouse/keyboard hook handling.
        /// </summary>
        private void StartKeepTopMostThread()
        {
            // go must be set before the thread starts, or KeepTopMost would see false and return
            // at once.
            go = true;
            keepTopMostThread = new Thread(KeepTopMost);
            keepTopMostThread.IsBackground = true;
            // Highest priority lets the reordering run promptly after another window moves itself
            // on top.
            keepTopMostThread.Priority = ThreadPriority.Highest;
            keepTopMostThread.Start();
            mouse.Start();
            keyboard.Start();
        }

        /// <summary>
        /// Stops the <see cref="keepTopMostThread"/> thread and some mouse/keyboard hook handling.
        /// </summary>
        private void StopKeepTopMostThread()
        {
            // Tell the KeepTopMost loop to return.
            go = false;
            
            // Now join the thread if it is in a running state.
            if (keepTopMostThread != null
                && keepTopMostThread.ThreadState == System.Threading.ThreadState.Running)
            {
                // Give a second for it to gracefully end.
                keepTopMostThread.Join(1000);

                // If it still hasn't ended, then force it.
                try
                {
                    if (keepTopMostThread.ThreadState == System.Threading.ThreadState.Running)
                    {
                        // Abort runs only if the thread is still running after the one-second
                        // Join. An exception from Abort is ignored.
                        keepTopMostThread.Abort();
                    }
                }
                catch
                {
                }
                mouse.Stop();
                keyboard.Stop();
            }
        }

        /// <summary>
        /// Loads the saved settings on disk through methods pre-existing in
        /// Visual Studio.
        /// </summary>
        private void LoadSettings()
        {
            SuspendLayout();

            // Load Properties.Settings.Default values if they exist,
            // catching and handling any errors accordingly.
            WindowShade shade = null;
            // Each value that cannot be read falls back to its default below, so a failed settings
            // read never leaves the form without a shade.
            if (!TryUtilities.TryAgain(
                () =>
                {
                    shade = new WindowShade(
                        Properties.Settings.Default.Hue,
                        Properties.Settings.Default.Saturation,
                        Properties.Settings.Default.Value,
                        Properties.Settings.Default.Opacity);                    
                }))
            {
                shade = new WindowShade(defaultHue, defaultSaturation,
                                        defaultValue, defaultOpacity);
            }

            if (shade == null)
            {
                throw new Exception("shade is null.");
            }

            // Load this.formColorSettingsSize if it exists, catching and handling
            // any errors accordingly.
            if (!TryUtilities.TryAgain(
                () =>
                {
                    // The dialog size is read separately, so a failure here does not discard the
                    // shade that loaded successfully above.
                    formColorSettingsSize = Properties.Settings.Default.FormColorSettingsSize;                        
                }))
                {
                    formColorSettingsSize = defaultFormColorSettingsSize;
                }

            // Load this.formColorSettingsLocation if it exists, catching and handling
            // any errors accordingly.
            if (!TryUtilities.TryAgain(
                () =>
                {
                    formColorSettingsLocation = Properties.Settings.Default.FormColorSettingsLocation;
                }))
            {
                formColorSettingsLocation = defaultFormColorSettingsLocation;
            }

            // Set up colors, opacity, etc.
            this.BackColor = shade.ToColor();
            // The stored opacity is on a 0 to 100 scale, and dividing by 100 gives the form's 0 to
            // 1 range. For example, the default of 48 gives 0.48.
            Opacity = shade.Opacity / defaultSaturation;
            if (Opacity == 1d)
            {
                // At full opacity, the alpha of the layered window is set explicitly to 255.
                SetLayeredWindowAttributes(this.Handle, 0, 255, LWA_ALPHA);
            }

            // Set the startWithWindowsToolStripMenuItem.
            startWithWindowsToolStripMenuItem.Checked
                = StartWithWindowsUtility.IsAutoStart;

            ResumeLayout(false);

            // If the settings form is visible, then set the correct values there as well.
            if (formColorSettings != null)
            {
                // This keeps an open settings dialog in step with what is stored. LoadSettings
                // runs again when the dialog closes, so unsaved slider previews are replaced by
                // the stored values.
                formColorSettings.Shade = shade;
            }
        }

        /// <summary>
        /// Saves all user settings to disk through pre-defined methods in Visual Studio.
        /// </summary>
        private void SaveSettings()
        {
            // This reads from formColorSettings, so it runs only through the dialog's ShadeSaved
            // event while the dialog exists. Dialog size and location are written in the same Save
            // call.
            TryUtilities.TryAgain(
                () =>
                {
                    Properties.Settings.Default.Hue
                        = formColorSettings.Shade.Hue;
                    Properties.Settings.Default.Saturation
                        = formColorSettings.Shade.Saturation;
                    Properties.Settings.Default.Value
                        = formColorSettings.Shade.Value;
                    Properties.Settings.Default.Opacity
                        = formColorSettings.Shade.Opacity;
                    Properties.Settings.Default.FormColorSettingsSize
                        = formColorSettingsSize;
                    Properties.Settings.Default.FormColorSettingsLocation
                        = formColorSettingsLocation;
                    Properties.Settings.Default.Save();
                }
            );
        }

        /// <summary>
        /// Resets all user settingso on disk through pre-defined methods in Visual Studio.
        /// </summary>
        private void ResetSettings()
        {
            TryUtilities.TryAgain(
                () =>
                {
                    // Reset followed by Save writes the defaults to disk. LoadSettings then
                    // applies them to the form, and ShowOverlay turns the overlay back on if it
                    // was off.
                    Properties.Settings.Default.Reset();
                    Properties.Settings.Default.Save();
                    LoadSettings();
                    ShowOverlay();
                }
            );
        }

        /// <summary>
        /// Sets up the variables and contraints that allow WindowShades to fit over the
        /// entire drawable area of all monitors.
        /// </summary>
        private void SetPositionAndSize()
        {
            // The bounds are computed before layout is suspended, and Location is set before Size.
            Rectangle bounds = MultiMonitorBounds();
            SuspendLayout();
            Location = bounds.Location;
            Size = bounds.Size;
            ResumeLayout(false);
        }

        /// <summary>
        /// Calculates the bounds of all the monitors combined.
        /// </summary>
        /// <returns>
        /// A bounding Rectangle that best identities the total
        /// drawable area of the all monitors.
        /// </returns>
        private static Rectangle MultiMonitorBounds()
        {
            // The rectangle starts at the origin, so X and Y only move left or up from zero,
            // following any screen placed at a negative coordinate; the right and bottom edges
            // stay where they were and move out to the furthest screen edge.
            var bounds = Rectangle.Empty;
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Location.X < bounds.X)
                {
                    bounds.Width += bounds.X - screen.Bounds.Location.X;
                    bounds.X = screen.Bounds.Location.X;
                }

                if (screen.Bounds.Location.Y < bounds.Y)
                {
                    bounds.Height += bounds.Y - screen.Bounds.Location.Y;
                    bounds.Y = screen.Bounds.Location.Y;
                }

                bounds.Width = Math.Max(bounds.Right, screen.Bounds.Right) - bounds.X;
                bounds.Height = Math.Max(bounds.Bottom, screen.Bounds.Bottom) - bounds.Y;
            }
            return bounds;
        }

        /// <summary>
        /// Determines whether the specified location to open the settings dialog is still
        /// visible on any monitor to be showen in that particular place.
        /// </summary>
        /// <param name="formColorSettingsLocation">The potential location to show the settings dialog.</param>
        /// <param name="formColorSettingsSize">The dialog's size in pixels.</param>
        /// <returns>
        /// True if the location is visible on any monitor, otherwise false.
        /// </returns>
        /// <remarks>
        /// This is important because sometimes a user may close a remote connection
        /// that they use, yet WindowShades is still running and points to a moot location,
        /// removing access to WindowShades behind the scenes unseen to the user
        /// for practical purposes.
        /// </remarks>
        private bool IsFormPositionVisibleOnyAnyMonitor(Point formColorSettingsLocation, Size formColorSettingsSize)
        {
            // We define the size arbitrarily as 100x100 because that is enough to 
            // realize a user has moved the dialog sufficiently enough from the
            // specified location to open the dialog in a new place.
            Size size = new Size(100, 100);
            // Only a fixed 100 by 100 square at the stored location has to fit within the bounds.
            // The size argument is not used. For example, a location of (-50, 0) fails when no
            // screen lies left of zero, and the dialog is then centered.
            Rectangle formRect = new Rectangle(formColorSettingsLocation, size);
            return MultiMonitorBounds().Contains(formRect);
        }

        /// <summary>
        /// Occurs when the form is closed.
        /// </summary>
        /// <param name="e">Some potential information about the form closed event.</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The thread and hooks are stopped before the base close runs, so the loop does not
            // keep reordering a window that is closing. Mono's NotifyIcon is not in components,
            // so the tray icon is disposed here.
            StopKeepTopMostThread();
            notifyIcon1.Dispose();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Allows for a thread-safe second method for toggling the overlay, should the user
        /// run a second instance of WindowShades.
        /// </summary>
        /// <param name="m">
        /// A Windows message; <value>Program.TOGGLE_OVERLAY_MESSAGE</value> toggles the overlay.
        /// </param>
        protected override void WndProc(ref Message m)
        {
            // The message is handled here and not passed on. Setting the result to 1 tells the
            // sending instance that the toggle was taken.
            if (m.Msg == Program.TOGGLE_OVERLAY_MESSAGE)
            {
                ToggleOverlay();
                m.Result = (IntPtr)1;
                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Loads the saved settings, assuming they exist, and starts the <see cref="keepTopMostThread"/>.
        /// </summary>
        /// <param name="sender">The form that sent the message.</param>
        /// <param name="e">Some minor event arguments sent with the event.</param>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Settings are applied before the thread starts, so the first reorder already shows
            // the stored colour and opacity.
            LoadSettings();

            // Initialize and start a thread to always keep this form above all other forms.
            StartKeepTopMostThread();
        }

        /// <summary>
        /// Updates this form's size if the screen resolution has changed.
        /// </summary>
        /// <param name="sender">The form that sent the message.</param>
        /// <param name="e">Some minor event arguments sent with the event.</param>
        private void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            SetPositionAndSize();
        }   

        /// <summary>
        /// Checks or unchecks the toggle for the menu item toggleShadesToolStripMenuItem.
        /// </summary>
        public void ToggleOverlay()
        {
            // This only flips the menu check. The CheckedChanged handler does the actual showing
            // or hiding, so every toggle path goes through one place.
            toggleShadesToolStripMenuItem.Checked = !toggleShadesToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Checks whether the left mouse button is currently down while working
        /// with the WindowShades overlay.
        /// </summary>
        public bool IsLeftMouseButtonDown
        {
            get
            {
                return isLeftMouseButtonDown;
            }
        }

        /// <summary>
        /// Checks whether the WindowShades overlay is visible.
        /// </summary>
        public bool IsOverlayVisible
        {
            get
            {
                return isOverlayVisible;
            }
        }

        /// <summary>
        /// Hides the overlay.
        /// </summary>
        public void HideOverlay()
        {
            // The overlay is hidden on its own thread: Mono's X11 driver hangs when a form is
            // shown or hidden from another one. Invoke returns once it is hidden.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(HideOverlay));
                return;
            }

            // Setting Checked to a value it already has raises no CheckedChanged, so hiding an
            // overlay that is already hidden does nothing.
            toggleShadesToolStripMenuItem.Checked = false;
        }

        /// <summary>
        /// Shows the overlay.
        /// </summary>
        public void ShowOverlay()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ShowOverlay));
                return;
            }

            toggleShadesToolStripMenuItem.Checked = true;
        }

        /// <summary>
        /// Exits WindowShades.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Any other minor event arguments sent with the event.</param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Displays the FormColorSettings dialog window.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Any other minor event arguments sent with the event.</param>
        private void colorSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new dialog is built only when none exists or the previous one is hidden, so
            // repeated clicks do not open a second copy.
            if (formColorSettings == null || !formColorSettings.Visible)
            {
                // Retrieve the stored WindowShade to set up FormColorSettings accordingly.
                TryDelegate create = delegate
                {
                    formColorSettings = new FormColorSettings(
                        new WindowShade(
                            Properties.Settings.Default.Hue,
                            Properties.Settings.Default.Saturation,
                            Properties.Settings.Default.Value,
                            Properties.Settings.Default.Opacity));
                };
                // If the stored shade cannot be read, the dialog opens with the defaults instead.
                if (!TryUtilities.TryAgain(create))
                {
                    formColorSettings = new FormColorSettings(
                        new WindowShade(
                            defaultHue,
                            defaultSaturation,
                            defaultValue,
                            defaultOpacity));
                }

                // Set up the FormColorSettings size and position - making sure first
                // that the last stored location is visble on any monitor.
                formColorSettings.Size = formColorSettingsSize;
                // The dialog is centered on first use, marked by the sentinel, or when the saved
                // spot is no longer on any monitor, such as after a display is disconnected.
                if (formColorSettingsLocation == defaultFormColorSettingsLocation
                    || !IsFormPositionVisibleOnyAnyMonitor(formColorSettingsLocation, formColorSettingsSize))
                {
                    formColorSettings.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    formColorSettings.StartPosition = FormStartPosition.Manual;
                    formColorSettings.Location = formColorSettingsLocation;
                }

                // Instant color preview when the slider changes.
                formColorSettings.ShadeChanged += 
                    (_sender, _e) =>
                        {
                            // Each slider change is previewed on the overlay at once without being
                            // saved. Closing without saving reverts it through LoadSettings.
                            SuspendLayout();
                            this.BackColor = formColorSettings.Shade.ToColor();
                            Opacity = formColorSettings.Shade.Opacity / defaultSaturation;
                            ResumeLayout(false);
                        };
                
                // Save settings when Save is clicked.
                formColorSettings.ShadeSaved +=
                    (_sender, _e) =>
                        {
                            SaveSettings();
                        };

                formColorSettings.FormClosed +=
                    (_sender, _e) =>
                        {
                            LoadSettings();

                            // Save the size and location of the form we'll store to disk.
                            formColorSettingsSize = formColorSettings.Size;
                            formColorSettingsLocation = formColorSettings.Location;
                        };

                formColorSettings.Show(this);
            }
        }

        /// <summary>
        /// Changes whether Windows starts WindowShades when Windows starts.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Any other minor event arguments sent with the event.</param>
        private void startWithWindowsToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the check writes the autostart setting at once. LoadSettings also sets the
            // check from that same setting, which raises this handler again with the value already
            // in place.
            StartWithWindowsUtility.IsAutoStart = startWithWindowsToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Toggles the WindowShades overlay.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Any other minor event arguments sent with the event.</param>
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // Toggle overlay on left mouse click.
            if (e.Button == MouseButtons.Left)
            {
                // Only a left click toggles the overlay. A right click is left to the context
                // menu.
                ToggleOverlay();
            }
        }

        /// <summary>
        /// Toggles the WindowShades overlay.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Any other minor event arguments sent with the event.</param>
        private void toggleShadesToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (toggleShadesToolStripMenuItem.Checked)
            {
                // The thread and hooks are started before the form becomes visible, and on hide
                // they are stopped before it disappears.
                StartKeepTopMostThread();
                isOverlayVisible = true;
                Visible = true;
            }
            else
            {
                StopKeepTopMostThread();
                isOverlayVisible = false;
                Visible = false;
            }

            // Listeners are told after visibility has changed, so IsOverlayVisible already holds
            // the new state.
            OnOverlayToggled();
        }

        /// <summary>
        /// Shows an about dialog or moves an existing one into focus.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Any other minor event arguments sent with the event.</param>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A simple check to avoid popping up multiple About dialogs of this same assembly.
            if (formAbout == null || !formAbout.Visible)
            {
                // A new dialog replaces the reference only when the old one is gone or hidden.
                formAbout = new FormAbout();
                formAbout.Show(this);
            }
        }

        /// <summary>
        /// Shows the WindowShades hints and tips dialog unless one is already open.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Any other minor event arguments sent with the event.</param>
        private void shortcutsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A simple check to avoid popping up multiple hints and tips dialogs.
            if (formShortcuts == null || !formShortcuts.Visible)
            {
                // Same rule as the About dialog: a new window opens only when none is showing.
                formShortcuts = new FormHintsAndTips();
                formShortcuts.Show(this);
            }
        }

        /// <summary>
        /// Occurs when the overlay has been toggled on or off.
        /// </summary>
        public event EventHandler OverlayToggled;

        /// <summary>
        /// Raises the OverlayToggled event.
        /// </summary>
        private void OnOverlayToggled()
        {
            // The event is raised only when at least one listener is attached.
            if (OverlayToggled != null)
            {
                OverlayToggled(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens the donations page.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Any other minor event arguments sent with the event.</param>        
        private void donateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(Resources.DonationLink);
        }

        /// <summary>
        /// Opens the homepage.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">Any other minor event arguments sent with the event.</param>
        private void homepageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(Resources.Homepage);
        }
    }
}
