// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): KryptonPanel and KryptonBorderEdge.
// Written from Fence's callers: a WinForms Panel filled from its palette (colour or gradient, then the
// image at the top left), and a thin control drawn as a line.

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// A panel drawn from StateCommon.
    /// </summary>
    public class KryptonPanel : Panel, ISupportInitialize
    {
        public KryptonPanel()
        {
            StateCommon = new PaletteBack(UpdateLook);
        }

        public PaletteBack StateCommon { get; }

        private void UpdateLook()
        {
            if (!StateCommon.Color1.IsEmpty)
            {
                BackColor = StateCommon.Color1;
            }
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (PaletteChain.IsGradient(StateCommon.Color1, StateCommon.Color2, StateCommon.ColorStyle) && Width > 0 && Height > 0)
            {
                using (Brush brush = new LinearGradientBrush(ClientRectangle, StateCommon.Color1, StateCommon.Color2, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            if (StateCommon.Image != null)
            {
                e.Graphics.DrawImage(StateCommon.Image, 0, 0, StateCommon.Image.Width, StateCommon.Image.Height);
            }
        }

        // The palette applies as it is set, so nothing waits for EndInit.
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A line along the top edge (Horizontal) or the left edge (Vertical) of the control.
    /// </summary>
    public class KryptonBorderEdge : Control
    {
        private Orientation _orientation = Orientation.Horizontal;

        public KryptonBorderEdge()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            StateCommon = new PaletteBorderEdge(Invalidate);
        }

        public Orientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; Invalidate(); }
        }

        public PaletteBorderEdge StateCommon { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color color = StateCommon.Color1.IsEmpty ? SystemColors.ControlDark : StateCommon.Color1;
            Rectangle line = _orientation == Orientation.Horizontal
                ? new Rectangle(0, 0, Width, StateCommon.Width)
                : new Rectangle(0, 0, StateCommon.Width, Height);
            using (Brush brush = new SolidBrush(color))
            {
                e.Graphics.FillRectangle(brush, line);
            }
            base.OnPaint(e);
        }
    }
}
