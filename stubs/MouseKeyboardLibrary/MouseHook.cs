// Stand-in for MouseKeyboardLibrary.MouseHook over X11 (see GlobalHook.cs).
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MouseKeyboardLibrary
{
    /// <summary>
    /// Raises MouseDown, MouseUp and MouseMove for the whole display. A press on one of the
    /// program's own windows reaches MouseDown before that window's own handlers run.
    /// </summary>
    public class MouseHook : GlobalHook, IMessageFilter
    {
        private const int WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204, WM_RBUTTONUP = 0x0205, WM_RBUTTONDBLCLK = 0x0206;
        private const int WM_MBUTTONDOWN = 0x0207, WM_MBUTTONUP = 0x0208, WM_MBUTTONDBLCLK = 0x0209;

        private static readonly MouseButtons[] buttons = { MouseButtons.Left, MouseButtons.Middle, MouseButtons.Right };

        /// <summary>
        /// The buttons and position of the latest sample, written by the sampling thread.
        /// </summary>
        private volatile MouseButtons sampledButtons;
        private int sampledX = -1, sampledY = -1;

        /// <summary>
        /// The buttons whose MouseDown has been raised and MouseUp not yet; UI thread only.
        /// </summary>
        private MouseButtons raisedButtons;

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;

        public MouseHook()
        {
            Application.AddMessageFilter(this);
        }

        protected override void Sample(IntPtr display)
        {
            IntPtr root, child;
            int x, y, windowX, windowY;
            uint mask;
            if (!XQueryPointer(display, XDefaultRootWindow(display), out root, out child, out x, out y, out windowX, out windowY, out mask))
                return;

            // Button1, Button2 and Button3 are bits 8, 9 and 10 of the mask.
            MouseButtons now = MouseButtons.None;
            for (int i = 0; i < buttons.Length; ++i)
            {
                if ((mask & (1u << (8 + i))) != 0)
                    now |= buttons[i];
            }

            MouseButtons before = sampledButtons;
            sampledButtons = now;
            foreach (MouseButtons button in buttons)
            {
                if ((now & button) != (before & button))
                {
                    bool down = (now & button) != 0;
                    // By the time this runs the window's own press may have raised it already,
                    // or the button may be up again; the latest sample decides.
                    Raise(() =>
                    {
                        if (((sampledButtons & button) != 0) == down)
                            Press(button, down);
                    });
                }
            }

            if (x != sampledX || y != sampledY)
            {
                sampledX = x;
                sampledY = y;
                Raise(() =>
                {
                    if (IsStarted && MouseMove != null)
                        MouseMove(this, new MouseEventArgs(sampledButtons, 0, x, y, 0));
                });
            }
        }

        /// <summary>
        /// Raises MouseDown or MouseUp once for each press or release of a button.
        /// </summary>
        private void Press(MouseButtons button, bool down)
        {
            if (!IsStarted || ((raisedButtons & button) != 0) == down)
                return;

            MouseEventArgs e = new MouseEventArgs(button, down ? 1 : 0, Control.MousePosition.X, Control.MousePosition.Y, 0);
            if (down)
            {
                raisedButtons |= button;
                if (MouseDown != null)
                    MouseDown(this, e);
            }
            else
            {
                raisedButtons &= ~button;
                if (MouseUp != null)
                    MouseUp(this, e);
            }
        }

        /// <summary>
        /// Sees the presses on the program's own windows before they are dispatched.
        /// </summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_LBUTTONDOWN: case WM_LBUTTONDBLCLK: Press(MouseButtons.Left, true); break;
                case WM_RBUTTONDOWN: case WM_RBUTTONDBLCLK: Press(MouseButtons.Right, true); break;
                case WM_MBUTTONDOWN: case WM_MBUTTONDBLCLK: Press(MouseButtons.Middle, true); break;
                case WM_LBUTTONUP: Press(MouseButtons.Left, false); break;
                case WM_RBUTTONUP: Press(MouseButtons.Right, false); break;
                case WM_MBUTTONUP: Press(MouseButtons.Middle, false); break;
            }
            return false;
        }

        [DllImport("libX11.so.6")]
        private static extern bool XQueryPointer(IntPtr display, IntPtr window, out IntPtr root, out IntPtr child,
            out int rootX, out int rootY, out int windowX, out int windowY, out uint mask);
    }
}
