// Stand-in for the global hooks of MouseKeyboardLibrary, which are Windows low-level hooks. This
// one watches the whole X display instead: a background thread samples the pointer and the
// keyboard every few milliseconds on a connection of its own, and the events are raised on the
// thread that created the hook (the UI thread), as the Windows hooks raise them.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace MouseKeyboardLibrary
{
    /// <summary>
    /// What the mouse and keyboard hooks share: the sampling thread and the raising of events on
    /// the creating thread.
    /// </summary>
    public abstract class GlobalHook
    {
        private const int sampleInterval = 5;

        private readonly SynchronizationContext context;
        private volatile int generation;
        private volatile bool isStarted;

        protected GlobalHook()
        {
            context = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
        }

        /// <summary>
        /// Gets whether the hook is watching.
        /// </summary>
        public bool IsStarted
        {
            get
            {
                return isStarted;
            }
        }

        /// <summary>
        /// Starts watching; a started hook stays as it is.
        /// </summary>
        public void Start()
        {
            if (isStarted)
                return;

            isStarted = true;
            int own = ++generation;
            Thread thread = new Thread(() => Watch(own));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Stops watching.
        /// </summary>
        public void Stop()
        {
            isStarted = false;
            ++generation;
        }

        /// <summary>
        /// Reads the device state once on the sampling thread and posts what changed.
        /// </summary>
        protected abstract void Sample(IntPtr display);

        /// <summary>
        /// Runs an action on the thread that created the hook.
        /// </summary>
        protected void Raise(Action action)
        {
            context.Post(state => action(), null);
        }

        private void Watch(int own)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
                return;

            while (own == generation)
            {
                Sample(display);
                Thread.Sleep(sampleInterval);
            }

            XCloseDisplay(display);
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        [DllImport("libX11.so.6")]
        protected static extern IntPtr XDefaultRootWindow(IntPtr display);
    }
}
