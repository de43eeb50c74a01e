using System.Drawing;
using System.Windows.Forms;
using WindowShades.Properties;

namespace WindowShades
{
    /// <summary>
    /// The hints and tips dialog: the shortcuts that WindowShades offers.
    /// </summary>
    public class FormHintsAndTips : Form
    {
        public FormHintsAndTips()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(12);
            label.Text = "• A left click on the tray icon toggles the overlay.\n\n"
                + "• Running WindowShades again toggles the overlay too.\n\n"
                + "• Press the escape key three times to reset the settings.\n\n"
                + "• Press it six times, or hold it down, to exit.\n\n"
                + "• In Color Settings, hold the left mouse button down on the eye dropper and move "
                + "the mouse to sample colors from the screen.";

            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.Dock = DockStyle.Bottom;
            closeButton.DialogResult = DialogResult.OK;
            closeButton.Click += delegate { Close(); };

            Controls.Add(label);
            Controls.Add(closeButton);
            AcceptButton = closeButton;
            CancelButton = closeButton;
            ClientSize = new Size(380, 230);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = Resources.Monitor;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "WindowShades Hints and Tips";
            TopMost = true;
        }
    }
}
