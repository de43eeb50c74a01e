/*
 * Runs a delegate, retrying it whenever it throws, and pauses between attempts. It returns true on
 * the first success, or false once every attempt has failed, without rethrowing. The shorter
 * overloads fill in the default retry count and delay.
 */
using System;
using System.Threading;

namespace WindowShades
{
    /// <summary>
    /// The code that <see cref="TryUtilities.TryAgain(TryDelegate)"/> runs and retries.
    /// </summary>
    public delegate void TryDelegate();

    public static class TryUtilities
    {
        /// <summary>
        /// Counts retries after the first call, so the default allows up to four calls.
        /// </summary>
        private const Int32 defaultTries = 3;
        private const Int32 defaultTryDelay = 10;

        public static Boolean TryAgain(TryDelegate code)
        {
            return TryAgain(defaultTries, defaultTryDelay, code);
        }

        public static Boolean TryAgain(Int32 tries, TryDelegate code)
        {
            return TryAgain(tries, defaultTryDelay, code);
        }

        public static Boolean TryAgain(Int32 tries, Int32 tryDelay, TryDelegate code)
        {
            if (code == null)
            {
                throw new ArgumentNullException("code");
            }
            if (tries < 0)
            {
                throw new ArgumentException("tries needs to be >= 0.");
            }
            // A delay of -1 is Thread.Sleep's infinite timeout, so a failure would then block
            // forever.
            if (tryDelay >= -1 && tryDelay <= Int32.MaxValue)
            {
                // Runs tries + 1 times: with tries = 0 the code is called once and never retried.
                while (tries >= 0)
                {
                    try
                    {
                        code();
                        return true;
                    }
                    catch
                    {
                        // The sleep also follows the final failure, just before false is returned.
                        Thread.Sleep(tryDelay);
                        tries--;
                    }
                }
                return false;
            }
            // Reached only when tryDelay is below -1.
            throw new ArgumentOutOfRangeException("tryDelay", "Number must be either non-negative and less than or equal to Int32.MaxValue or -1");
        }
    }
}
