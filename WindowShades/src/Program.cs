using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WindowShades
{
    /// <summary>
    /// Starts WindowShades, or toggles the overlay of the one already running.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The message a second instance posts to the running overlay (WM_APP + 1).
        /// </summary>
        public const int TOGGLE_OVERLAY_MESSAGE = 0x8000 + 1;

        /// <summary>
        /// The caption of the overlay, by which a second instance finds it.
        /// </summary>
        private const string overlayCaption = "WindowShades";

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The main entry point of WindowShades.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            IntPtr runningOverlay = FindWindow(null, overlayCaption);
            if (runningOverlay != IntPtr.Zero)
            {
                PostMessage(runningOverlay, TOGGLE_OVERLAY_MESSAGE, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
