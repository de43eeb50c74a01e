using System.ComponentModel;

namespace ColorPicker
{
    /// <summary>
    /// A <see cref="ColorSlider"/> whose range follows its mode, so that <see cref="ColorSlider.Value"/>
    /// is in the units of that mode: hue [0,360], saturation, value and opacity [0,100], red,
    /// green and blue [0,255].
    /// </summary>
    public class ColorTrackBar : ColorSlider
    {
        /// <summary>
        /// Gets or sets the mode of the ColorTrackBar; setting it also sets the range.
        /// </summary>
        [DefaultValue(ColorSliderMode.Hue)]
        [Description("Configures the slider for a desired task.")]
        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.All)]
        public new ColorSliderMode Mode
        {
            get
            {
                return base.Mode;
            }
            set
            {
                base.Mode = value;
                Maximum = MaximumOf(value);
            }
        }

        /// <summary>
        /// The top of the range of a mode; every range starts at 0.
        /// </summary>
        private static double MaximumOf(ColorSliderMode mode)
        {
            switch (mode)
            {
                case ColorSliderMode.Hue:
                    return 360;
                case ColorSliderMode.Red:
                case ColorSliderMode.Green:
                case ColorSliderMode.Blue:
                    return 255;
                default:
                    return 100;
            }
        }
    }
}
