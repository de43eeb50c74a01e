/*
 * Reads the colour of the screen pixel under the mouse with the Win32 GetDC and GetPixel calls,
 * then releases the device context.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ColorPicker
{
    public static class EyeDropperUtility
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        private static extern int GetPixel(IntPtr hDC, int x, int y);

        private static Color GetPixel(IntPtr handle, Point location)
        {
            Color color = Color.Empty;

            IntPtr hdc = GetDC(handle);
            int pix = GetPixel(hdc, location.X, location.Y);

            // GetPixel returns a COLORREF laid out as 0x00BBGGRR, so red is the low byte.
            color = Color.FromArgb(pix & 0xff, (pix & 0xff00) >> 8, (pix & 0xff0000) >> 16);
            ReleaseDC(handle, hdc);

            return color;
        }

        public static Color GetPixelAtMousePosition()
        {
            // A zero window handle gives the screen's device context, which matches the screen
            // coordinates of Control.MousePosition.
            return GetPixel(IntPtr.Zero, Control.MousePosition);
        }
    }
}
