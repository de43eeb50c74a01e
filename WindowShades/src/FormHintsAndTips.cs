using System.Drawing;

namespace WindowShades
{
    /// <summary>
    /// The hints and tips dialog: the shortcuts that WindowShades offers.
    /// </summary>
    public class FormHintsAndTips : TextDialog
    {
        public FormHintsAndTips()
            : base("WindowShades Hints and Tips",
                "• A left click on the tray icon toggles the overlay.\n\n"
                + "• Running WindowShades again toggles the overlay too.\n\n"
                + "• Press the escape key three times to reset the settings.\n\n"
                + "• Press it six times, or hold it down, to exit.\n\n"
                + "• In Color Settings, hold the left mouse button down on the eye dropper and move "
                + "the mouse to sample colors from the screen.",
                new Size(380, 230))
        {
        }
    }
}
