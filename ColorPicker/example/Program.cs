using System;
using System.Windows.Forms;

namespace ColorPicker.Example
{
    /// <summary>
    /// The ColorPicker example: a hue slider that sets the hue of a saturation bar.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(CreateForm());
        }

        /// <summary>
        /// Builds the example window, the slider joined to the bar.
        /// </summary>
        public static Form CreateForm()
        {
            Form form = new Form();
            form.Text = "ColorPicker Example";
            form.ClientSize = new System.Drawing.Size(400, 100);

            ColorSlider slider = new ColorSlider();
            slider.Mode = ColorSliderMode.Hue;
            slider.Dock = DockStyle.Top;
            slider.Height = 40;

            ColorBar bar = new ColorBar();
            bar.Mode = ColorSliderMode.Saturation;
            bar.Dock = DockStyle.Fill;
            bar.Padding = new Padding(5);

            slider.ValueChanged += (sender, e) => bar.Hue = slider.Value;

            form.Controls.Add(bar);
            form.Controls.Add(slider);
            return form;
        }
    }
}
