using System.Configuration;
using System.Drawing;

namespace WindowShades.Properties
{
    /// <summary>
    /// The user's stored settings; the defaults are the ones FormMain names.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("158")]
        public double Hue
        {
            get { return (double)this["Hue"]; }
            set { this["Hue"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public double Saturation
        {
            get { return (double)this["Saturation"]; }
            set { this["Saturation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("48")]
        public double Value
        {
            get { return (double)this["Value"]; }
            set { this["Value"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("48")]
        public double Opacity
        {
            get { return (double)this["Opacity"]; }
            set { this["Opacity"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("607, 376")]
        public Size FormColorSettingsSize
        {
            get { return (Size)this["FormColorSettingsSize"]; }
            set { this["FormColorSettingsSize"] = value; }
        }

        /// <summary>
        /// 10000, 10000 stands for "no stored location".
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("10000, 10000")]
        public Point FormColorSettingsLocation
        {
            get { return (Point)this["FormColorSettingsLocation"]; }
            set { this["FormColorSettingsLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int FormColorSettingsColorSpaceSelectedIndex
        {
            get { return (int)this["FormColorSettingsColorSpaceSelectedIndex"]; }
            set { this["FormColorSettingsColorSpaceSelectedIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int FormColorSettingsSpectrumSelectedIndex
        {
            get { return (int)this["FormColorSettingsSpectrumSelectedIndex"]; }
            set { this["FormColorSettingsSpectrumSelectedIndex"] = value; }
        }
    }
}
