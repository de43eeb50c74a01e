/*
 * Turns launching at sign-in on or off for the current user by adding or removing a value under
 * the Run key.
 */
using Microsoft.Win32;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace WindowShades
{
    public static class StartWithWindowsUtility
    {
        /// <summary>
        /// Serves as the value name, e.g. "WindowShades" for WindowShades.exe.
        /// </summary>
        private static readonly string programName = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Opened writable so the setter can set and delete values.
        /// </summary>
        private static RegistryKey registryKeyAppStartup = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

        public static bool IsAutoStart
        {
            get
            {
                return registryKeyAppStartup.GetValue(programName) != null;
            }
            set
            {
                if (value)
                {
                    registryKeyAppStartup.SetValue(programName, Application.ExecutablePath);
                }
                else
                {
                    // Passing false makes removal do nothing when the value is absent.
                    registryKeyAppStartup.DeleteValue(programName, false);
                }
            }
        }
    }
}
