using System.Drawing;
using System.Windows.Forms;
using WindowShades.Properties;

namespace WindowShades
{
    /// <summary>
    /// The About dialog: what WindowShades is and its version.
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(12);
            label.Text = "WindowShades " + Application.ProductVersion + "\n\n"
                + "Tints the whole screen with a translucent shade of your choice, "
                + "to rest the eyes or to dim a bright display.";

            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.Dock = DockStyle.Bottom;
            closeButton.DialogResult = DialogResult.OK;
            closeButton.Click += delegate { Close(); };

            Controls.Add(label);
            Controls.Add(closeButton);
            AcceptButton = closeButton;
            CancelButton = closeButton;
            ClientSize = new Size(320, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = Resources.Monitor;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "About WindowShades";
            TopMost = true;
        }
    }
}
