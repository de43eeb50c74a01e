using System.Drawing;
using System.Windows.Forms;

namespace WindowShades
{
    /// <summary>
    /// The About dialog: what WindowShades is and its version.
    /// </summary>
    public class FormAbout : TextDialog
    {
        public FormAbout()
            : base("About WindowShades",
                "WindowShades " + Application.ProductVersion + "\n\n"
                + "Tints the whole screen with a translucent shade of your choice, "
                + "to rest the eyes or to dim a bright display.",
                new Size(320, 150))
        {
        }
    }
}
