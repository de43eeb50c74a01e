using System.Drawing;
using System.Windows.Forms;
using WindowShades.Properties;

namespace WindowShades
{
    /// <summary>
    /// A small dialog of WindowShades that shows a text above a Close button: the base of
    /// <see cref="FormAbout"/> and <see cref="FormHintsAndTips"/>.
    /// </summary>
    public class TextDialog : Form
    {
        public TextDialog(string title, string text, Size clientSize)
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(12);
            label.Text = text;

            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.Dock = DockStyle.Bottom;
            closeButton.DialogResult = DialogResult.OK;
            closeButton.Click += delegate { Close(); };

            Controls.Add(label);
            Controls.Add(closeButton);
            AcceptButton = closeButton;
            CancelButton = closeButton;
            ClientSize = clientSize;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = Resources.Monitor;
            StartPosition = FormStartPosition.CenterScreen;
            Text = title;
            TopMost = true;
        }
    }
}
