using System.Windows.Forms;

namespace WindowShades
{
    /// <summary>
    /// A double-buffered TableLayoutPanel, so that resizing the settings dialog does not flicker.
    /// </summary>
    public class SmoothTableLayoutPanel : TableLayoutPanel
    {
        public SmoothTableLayoutPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = true;
        }
    }
}
