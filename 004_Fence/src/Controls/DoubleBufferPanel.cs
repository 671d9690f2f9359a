using System.Windows.Forms;

namespace Fence.Controls
{
    /// <summary>
    /// A panel painted through a back buffer, so that redrawing its background image or what its
    /// Paint handlers draw does not flicker.
    /// </summary>
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            UpdateStyles();
        }
    }
}
