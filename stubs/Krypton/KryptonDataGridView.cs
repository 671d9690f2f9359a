// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): KryptonDataGridView and
// KryptonDataGridViewTextBoxColumn. Written from Fence's callers: the WinForms DataGridView, with the
// palette turned into its cell styles, grid lines and border.

using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// A grid. StateNormal applies over StateCommon, StateSelected over both for selected cells.
    /// </summary>
    public class KryptonDataGridView : DataGridView
    {
        private bool _hideOuterBorders;

        public KryptonDataGridView()
        {
            StateCommon = new PaletteGridState(UpdateLook);
            StateNormal = new PaletteGridState(UpdateLook);
            StateSelected = new PaletteGridState(UpdateLook);
        }

        public PaletteMode PaletteMode { get; set; }

        public PaletteGridState StateCommon { get; }

        public PaletteGridState StateNormal { get; }

        public PaletteGridState StateSelected { get; }

        /// <summary>
        /// True draws no border around the grid.
        /// </summary>
        public bool HideOuterBorders
        {
            get { return _hideOuterBorders; }
            set
            {
                _hideOuterBorders = value;
                BorderStyle = value ? BorderStyle.None : BorderStyle.FixedSingle;
            }
        }

        private void UpdateLook()
        {
            PaletteState[] cell = { StateNormal.DataCell, StateCommon.DataCell };
            PaletteState[] selected = { StateSelected.DataCell, StateNormal.DataCell, StateCommon.DataCell };
            PaletteState[] header = { StateNormal.HeaderColumn, StateCommon.HeaderColumn };

            Color background = StateNormal.Background.Color1.IsEmpty ? StateCommon.Background.Color1 : StateNormal.Background.Color1;
            if (!background.IsEmpty)
            {
                BackgroundColor = background;
            }

            // Cells
            Color color = PaletteChain.Pick(cell, s => s.Content.Color1, Color.Empty, Color.Empty);
            Font font = PaletteChain.Pick(cell, s => s.Content.Font, null, null);
            Color back = PaletteChain.Pick(cell, s => s.Back.Color1, Color.Empty, Color.Empty);
            if (!color.IsEmpty)
            {
                DefaultCellStyle.ForeColor = color;
            }
            if (font != null)
            {
                DefaultCellStyle.Font = font;
            }
            if (!back.IsEmpty)
            {
                DefaultCellStyle.BackColor = back;
            }
            Color selectedBack = PaletteChain.Pick(selected, s => s.Back.Color1, Color.Empty, Color.Empty);
            Color selectedColor = PaletteChain.Pick(selected, s => s.Content.Color1, Color.Empty, Color.Empty);
            if (!selectedBack.IsEmpty)
            {
                DefaultCellStyle.SelectionBackColor = selectedBack;
            }
            if (!selectedColor.IsEmpty)
            {
                DefaultCellStyle.SelectionForeColor = selectedColor;
            }

            // Grid lines: the cell border edges become horizontal and vertical lines.
            InheritBool draw = PaletteChain.Pick(cell, s => s.Border.Draw, InheritBool.Inherit, InheritBool.Inherit);
            PaletteDrawBorders? sides = PaletteChain.Pick(cell, s => s.Border.DrawBordersSet, null, null);
            Color line = PaletteChain.Pick(cell, s => s.Border.Color1, Color.Empty, Color.Empty);
            if (draw == InheritBool.False)
            {
                CellBorderStyle = DataGridViewCellBorderStyle.None;
            }
            else if (sides.HasValue)
            {
                bool across = (sides.Value & (PaletteDrawBorders.Top | PaletteDrawBorders.Bottom)) != 0;
                bool down = (sides.Value & (PaletteDrawBorders.Left | PaletteDrawBorders.Right)) != 0;
                CellBorderStyle = across && down ? DataGridViewCellBorderStyle.Single
                    : across ? DataGridViewCellBorderStyle.SingleHorizontal
                    : down ? DataGridViewCellBorderStyle.SingleVertical
                    : DataGridViewCellBorderStyle.None;
            }
            if (!line.IsEmpty)
            {
                GridColor = line;
            }

            // Column headers
            Color headerBack = PaletteChain.Pick(header, s => s.Back.Color1, Color.Empty, Color.Empty);
            Color headerColor = PaletteChain.Pick(header, s => s.Content.Color1, Color.Empty, Color.Empty);
            Font headerFont = PaletteChain.Pick(header, s => s.Content.Font, null, null);
            Padding? headerPadding = PaletteChain.Pick(header, s => s.Content.PaddingSet, null, null);
            if (!headerBack.IsEmpty)
            {
                EnableHeadersVisualStyles = false;
                ColumnHeadersDefaultCellStyle.BackColor = headerBack;
                ColumnHeadersDefaultCellStyle.SelectionBackColor = headerBack;
            }
            if (!headerColor.IsEmpty)
            {
                ColumnHeadersDefaultCellStyle.ForeColor = headerColor;
                ColumnHeadersDefaultCellStyle.SelectionForeColor = headerColor;
            }
            if (headerFont != null)
            {
                ColumnHeadersDefaultCellStyle.Font = headerFont;
            }
            if (headerPadding.HasValue)
            {
                ColumnHeadersDefaultCellStyle.Padding = headerPadding.Value;
            }
        }
    }

    /// <summary>
    /// A text column of a KryptonDataGridView.
    /// </summary>
    public class KryptonDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
    }
}
