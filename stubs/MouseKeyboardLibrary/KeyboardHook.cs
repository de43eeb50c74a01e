// Stand-in for MouseKeyboardLibrary.KeyboardHook over X11 (see GlobalHook.cs).
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MouseKeyboardLibrary
{
    /// <summary>
    /// Raises KeyDown for every key pressed anywhere on the display, and again at the keyboard's
    /// auto-repeat rate while it is held.
    /// </summary>
    public class KeyboardHook : GlobalHook
    {
        private const uint XkbUseCoreKbd = 0x0100;

        private byte[] previous = new byte[32];
        private DateTime[] nextRepeat = new DateTime[256];
        private uint delay, interval;

        public event KeyEventHandler KeyDown;

        protected override void Sample(IntPtr display)
        {
            byte[] keys = new byte[32];
            XQueryKeymap(display, keys);

            // The keyboard's repeat rate is read once; Xvfb's own is 660 ms, then every 40 ms.
            if (delay == 0 && !XkbGetAutoRepeatRate(display, XkbUseCoreKbd, out delay, out interval))
            {
                delay = 660;
                interval = 40;
            }

            DateTime now = DateTime.UtcNow;
            for (int code = 8; code < 256; ++code)
            {
                bool down = (keys[code / 8] & (1 << (code % 8))) != 0;
                bool wasDown = (previous[code / 8] & (1 << (code % 8))) != 0;
                if (!down)
                    continue;

                if (!wasDown)
                    nextRepeat[code] = now.AddMilliseconds(delay);
                else if (now >= nextRepeat[code])
                    nextRepeat[code] = now.AddMilliseconds(interval);
                else
                    continue;

                Keys key = ToKeys(XkbKeycodeToKeysym(display, (byte)code, 0, 0).ToInt64());
                Raise(() =>
                {
                    if (IsStarted && KeyDown != null)
                        KeyDown(this, new KeyEventArgs(key));
                });
            }
            previous = keys;
        }

        /// <summary>
        /// The key code of an X keysym, Keys.None for the keys that have no code here.
        /// </summary>
        private static Keys ToKeys(long keysym)
        {
            if (keysym >= 'a' && keysym <= 'z')
                return Keys.A + (int)(keysym - 'a');
            if (keysym >= '0' && keysym <= '9')
                return Keys.D0 + (int)(keysym - '0');
            if (keysym >= 0xffbe && keysym <= 0xffc9)
                return Keys.F1 + (int)(keysym - 0xffbe);
            if (keysym >= 0xff51 && keysym <= 0xff54)
                return Keys.Left + (int)(keysym - 0xff51);

            switch (keysym)
            {
                case 0xff1b: return Keys.Escape;
                case 0xff0d: return Keys.Enter;
                case 0xff09: return Keys.Tab;
                case 0xff08: return Keys.Back;
                case 0x0020: return Keys.Space;
                case 0xffe1: case 0xffe2: return Keys.ShiftKey;
                case 0xffe3: case 0xffe4: return Keys.ControlKey;
                case 0xffe9: case 0xffea: return Keys.Menu;
                default: return Keys.None;
            }
        }

        [DllImport("libX11.so.6")]
        private static extern int XQueryKeymap(IntPtr display, byte[] keys);

        [DllImport("libX11.so.6")]
        private static extern bool XkbGetAutoRepeatRate(IntPtr display, uint device, out uint delay, out uint interval);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XkbKeycodeToKeysym(IntPtr display, byte keycode, int group, int level);
    }
}
