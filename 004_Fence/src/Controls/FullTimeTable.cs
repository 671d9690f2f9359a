/*
 * Draws and edits a weekly grid of 7 day rows by 24 one-hour cells, where each cell holds a
 * checked flag. Every paint rebuilds m_Cells, a map from (day order, hour number) keys to the
 * corner points of each drawn rectangle. Clicks, drags and tooltips all hit-test against that map,
 * so they reflect only the last paint. A single click toggles one cell or a whole day; a
 * left-button drag collects cells into m_SelectedTableCells, and on release with more than one
 * cell a context menu sets them all checked or unchecked. Every change goes through CheckCell,
 * which records the cell in m_ChangedTableCells, and the handlers then raise OnTimeTableChanged
 * with that list.
 */
using System;
using System.Windows.Forms;
using System.Web.UI;
using Fence.Engine.Entities;
using System.Drawing;

namespace Fence.Controls
{
    public partial class FullTimeTable : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Grid geometry in pixels: hour columns are 19 wide and rows 22 high, placed after a
        /// 27-pixel day-label column and below a 20-pixel band for hour labels, so hour cell n of
        /// day row d starts at x = 27 + 19n, y = 20 + 22d.
        /// </summary>
        private const int CELL_WIDTH = 19;
        private const int CELL_HEIGHT = 22;
        private const int HEADER_CELL_WIDTH = 27;
        /// <summary>
        /// A heavier separator line and an hour label are placed at each cell whose EndSecond is a
        /// multiple of 6 * 3600 = 21600.
        /// </summary>
        private const int SEPARATE_EACH_HOURS = 6;
        private const int FIGURE_X_OFFSET = 0;
        private const int FIGURE_Y_OFFSET = 20;
        private const int TEXT_MARGIN = 3;
        private const int CELL_SECONDS = 60 * 60;
        /// <summary>
        /// Alpha used for every pen and brush while the control is disabled, so the grid is drawn
        /// half transparent; enabled drawing uses 255.
        /// </summary>
        protected const int DISABLED_COLOR_ALPHA = 128;

        #region Properties

        /// <summary>
        /// Drawing colors; pens and brushes are rebuilt from these on each paint, so a subclass
        /// that changes them sees the effect on the next Refresh.
        /// </summary>
        protected Color m_BorderColor = Color.DimGray;
        protected Color m_SeparatorBorderColor = Color.Black;
        protected Color m_CheckedCellBorderColor = Color.DimGray;
        protected Color m_SelectionBorderColor = Color.FromArgb(238,50,35);
        protected Color m_CellColor = Color.FromArgb(146,181,48);
        protected Color m_CellCheckedColor = Color.White;
        protected Color m_TextColor = Color.DarkGray;

        #endregion

        /// <summary>
        /// Hit areas from the last paint: the key is a Pair of day order (0-6) and hour number
        /// (0-23, or -1 for the day label), and the value is the four corners bottom-left,
        /// top-left, top-right, bottom-right, in the rotation IsPointInQuadrangle expects.
        /// </summary>
        protected System.Collections.Generic.Dictionary<Pair, Point[]> m_Cells;
        /// <summary>
        /// The cells shown; every drawing lookup goes through GetCellAt by day order and number.
        /// </summary>
        protected System.Collections.Generic.List<TimeTableCellInfo> m_TableCells;
        /// <summary>
        /// Cells gathered by the current drag; more than one blocks single-click toggling and makes
        /// the release open the menu.
        /// </summary>
        protected System.Collections.Generic.List<TimeTableCellInfo> m_SelectedTableCells;
        /// <summary>
        /// Cells passed to CheckCell since the last clear; the click and menu handlers clear it
        /// first and hand it to OnTimeTableChanged afterwards.
        /// </summary>
        protected System.Collections.Generic.List<TimeTableCellInfo> m_ChangedTableCells; 
        /// <summary>
        /// True between a left MouseDown and the following MouseUp or cancel; while it is set,
        /// mouse moves reselect instead of updating the tooltip.
        /// </summary>
        protected bool m_bIsSelecting;
        protected Point m_StartSelectionPoint;
        /// <summary>
        /// Last tooltip text, compared so SetToolTip is called only when the hovered area's text
        /// changes.
        /// </summary>
        protected string m_sLastToolTip;

        #region Constructors

        /// <summary>
        /// Starts with a default week of 168 unchecked cells, day order 0-6 by hour 0-23, until
        /// FillTimeTable replaces it.
        /// </summary>
        public FullTimeTable()
        {
            // Designer setup runs first because it wires the paint and mouse handlers to pContent.
            this.InitializeComponent();

            m_Cells = new System.Collections.Generic.Dictionary<Pair, Point[]>();
            m_TableCells = new System.Collections.Generic.List<TimeTableCellInfo>();
            m_SelectedTableCells = new System.Collections.Generic.List<TimeTableCellInfo>();
            m_ChangedTableCells = new System.Collections.Generic.List<TimeTableCellInfo>();

            // Creating Table
            for (int i = 0; i < 7; i++)
                for (int j = 0; j < 24; ++j)
                    m_TableCells.Add(new TimeTableCellInfo(j, false, CELL_SECONDS, TimeTableInfo.CurrentCultureDayOfWeek(i)));
        }

        #endregion

        #region InitiateFigure functions

        /// <summary>
        /// Stores the caller's list itself rather than a copy, so later CheckCell calls set
        /// Selected on the caller's cell objects. Drawing looks up day orders 0-6 and numbers 0-23
        /// with GetCellAt, so the list is expected to hold all 168 cells; Refresh repaints at once.
        /// </summary>
        public virtual void FillTimeTable(System.Collections.Generic.List<TimeTableCellInfo> TimeTable)
        {
            this.m_TableCells = TimeTable;
            Refresh();
        }

        #endregion

        #region Figure painting functions

        private void pContent_Paint(object sender, PaintEventArgs e)
        {
            this.DrawTimeTable(e.Graphics);
        }

        /// <summary>
        /// Paints the whole grid and rebuilds m_Cells as a side effect. For each day row n, the
        /// loop walks i from 24 down to 0: i = 0 draws the day label and any other i draws hour
        /// cell i - 1. Each hour cell draws only its top and right edges.
        /// </summary>
        protected void DrawTimeTable(Graphics grfx)
        {
            // Cleared so hit areas always match the current layout; RecognizeArea returns null
            // until a paint has filled it.
            m_Cells.Clear();

            System.Drawing.Pen borderPen = new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_BorderColor));
            System.Drawing.Pen selectionBorderPen = new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_SelectionBorderColor), 2);
            System.Drawing.Pen separatorPen = new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_SeparatorBorderColor));

            Font drawFont = new Font("Tahoma", 9);
            Font boldFont = new Font("Tahoma", 9, FontStyle.Bold);
            Brush textBrush = new SolidBrush(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_TextColor));
            Brush cellBrush = new SolidBrush(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_CellColor));
            Brush checkedCellBrush = new SolidBrush(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_CellCheckedColor));

            for (int n = 0; n < 7; n++)
                for (int i = 24; i >= 0; --i)
                {
                    // The leftmost hour label "0" is drawn once, at the grid's left edge in the
                    // label band above the first row.
                    if (n == 0 && i == 1)
                    {
                        string Text = "0";
                        SizeF TextSize = grfx.MeasureString(Text, boldFont);
                        grfx.DrawString(Text, boldFont, textBrush, HEADER_CELL_WIDTH - TextSize.Width / 2 + 1, TEXT_MARGIN + 1);
                    }
                    // Labels hour boundaries: when cell i - 1 has EndSecond 21600, 21600 % 21600 =
                    // 0 and the text is 21600 / 21600 * 6 = "6", centered on x = 27 + 19i, that
                    // cell's right edge.
                    if (n == 0 && i > 0 && this.GetCellAt(n, i-1).EndSecond % (SEPARATE_EACH_HOURS * 60 * 60) == 0)
                    {
                        string Text = Convert.ToString((this.GetCellAt(n, i-1).EndSecond / (SEPARATE_EACH_HOURS * 60 * 60)) * SEPARATE_EACH_HOURS);
                        SizeF TextSize = grfx.MeasureString(Text, boldFont);
                        grfx.DrawString(Text, boldFont, textBrush, HEADER_CELL_WIDTH + CELL_WIDTH * i - TextSize.Width / 2 + 1, TEXT_MARGIN + 1);
                    }

                    if (i == 0)
                    {
                        // In the first row, vertical lines start one pixel lower, below the top
                        // border.
                        int topCorrection = (n == 0 ? 1 : 0);

                        // Day of Week Label
                        Rectangle cell = new Rectangle(FIGURE_X_OFFSET, FIGURE_Y_OFFSET + n * CELL_HEIGHT, HEADER_CELL_WIDTH, CELL_HEIGHT);
                        // Key -1 marks the day label area, which the click handler turns into a
                        // whole-day toggle.
                        m_Cells.Add(new Pair(n, -1), new Point[] {
                            new Point(cell.Left, cell.Bottom),
                            new Point(cell.Left, cell.Top),
                            new Point(cell.Right, cell.Top),
                            new Point(cell.Right, cell.Bottom)
                        });
                        grfx.DrawRectangle(borderPen, cell);
                        // Vertical separator between the day labels and the first hour column.
                        grfx.DrawLine(separatorPen, HEADER_CELL_WIDTH, FIGURE_Y_OFFSET + CELL_HEIGHT * n + topCorrection, HEADER_CELL_WIDTH, FIGURE_Y_OFFSET + CELL_HEIGHT * (n + 1)); // Separator

                        string Title = string.Empty;
                        // The row title comes from a resource string picked per day of week, with
                        // rows in current-culture order.
                        switch (TimeTableInfo.CurrentCultureDayOfWeek(n))
                        {
                            case DayOfWeek.Sunday: Title = Fence.Properties.Resources.S100806; break;
                            case DayOfWeek.Monday: Title = Fence.Properties.Resources.S100800; break;
                            case DayOfWeek.Tuesday: Title = Fence.Properties.Resources.S100801; break;
                            case DayOfWeek.Wednesday: Title = Fence.Properties.Resources.S100802; break;
                            case DayOfWeek.Thursday: Title = Fence.Properties.Resources.S100803; break;
                            case DayOfWeek.Friday: Title = Fence.Properties.Resources.S100804; break;
                            case DayOfWeek.Saturday: Title = Fence.Properties.Resources.S100805; break;
                        }
                        grfx.DrawString(Title, drawFont, textBrush, TEXT_MARGIN, FIGURE_Y_OFFSET + n * CELL_HEIGHT + TEXT_MARGIN);
                    }
                    else
                    {
                        TimeTableCellInfo Cell = this.GetCellAt(n, i - 1);
                        int topCorrection = (n == 0 ? 1 : 0);

                        // The top edge pen depends on the cell above, and the first row uses the
                        // border color. Both pen helpers return new pens, which these using blocks
                        // dispose.
                        using (Pen upperPen = UpperBorderPen(Cell))
                            grfx.DrawLine(upperPen,
                                HEADER_CELL_WIDTH + CELL_WIDTH * (i - 1), FIGURE_Y_OFFSET + CELL_HEIGHT * n, HEADER_CELL_WIDTH + CELL_WIDTH * i, FIGURE_Y_OFFSET + CELL_HEIGHT * n);
                        using (Pen rightPen = RightBorderPen(Cell))
                            grfx.DrawLine(rightPen,
                                HEADER_CELL_WIDTH + CELL_WIDTH * i, FIGURE_Y_OFFSET + CELL_HEIGHT * n + topCorrection, HEADER_CELL_WIDTH + CELL_WIDTH * i, FIGURE_Y_OFFSET + CELL_HEIGHT * (n + 1));

                        // The fill is inset one pixel at left and top so it leaves the lines
                        // visible. For cell 1 of row 1 it spans x 47-65 and y 43-64, and that
                        // range is stored as the hit area, so a point such as (50, 45) maps to
                        // Pair(1, 1).
                        Rectangle cell = new Rectangle(HEADER_CELL_WIDTH + CELL_WIDTH * (i-1) + 1, FIGURE_Y_OFFSET + CELL_HEIGHT * n + 1, CELL_WIDTH - 1, CELL_HEIGHT - 1);
                        m_Cells.Add(new Pair(n, i - 1), new Point[] {
                            new Point(cell.Left, cell.Bottom),
                            new Point(cell.Left, cell.Top),
                            new Point(cell.Right, cell.Top),
                            new Point(cell.Right, cell.Bottom)
                        });
                        // Checked cells fill with m_CellCheckedColor and the others with
                        // m_CellColor; Selected must have a value here.
                        grfx.FillRectangle(Cell.Selected.Value ? checkedCellBrush : cellBrush, cell);
                    }
                }

            // Bottom border of the last row at y = 20 + 7 * 22 = 174, since no row below draws it
            // as an upper edge.
            grfx.DrawLine(borderPen, HEADER_CELL_WIDTH, FIGURE_Y_OFFSET + 7 * CELL_HEIGHT, HEADER_CELL_WIDTH + 24 * CELL_WIDTH, FIGURE_Y_OFFSET + 7 * CELL_HEIGHT); // Final line

            // The red frame appears only for a drag selection of two or more cells.
            if (m_SelectedTableCells.Count > 1)
            {
                Pair Points = this.GetSelectionCellPoints();
                if (Points != null)
                {
                    TimeTableCellInfo upLeft = (TimeTableCellInfo)Points.First;
                    TimeTableCellInfo downRight = (TimeTableCellInfo)Points.Second;
                    // Widens the corner pair over all selected cells; the frame then covers rows
                    // upLeft.DayByOrder to downRight.DayByOrder and columns upLeft.Number to
                    // downRight.Number.
                    foreach (TimeTableCellInfo Cell in m_SelectedTableCells)
                    {
                        if (Cell.DayByOrder < upLeft.DayByOrder)
                            upLeft = Cell;
                        else if (Cell.Day == upLeft.Day && Cell.Number < upLeft.Number)
                            upLeft = Cell;
                        if (Cell.DayByOrder > downRight.DayByOrder)
                            downRight = Cell;
                        else if (Cell.Day == downRight.Day && Cell.Number > downRight.Number)
                            downRight = Cell;
                    }
                    // Example: upLeft at day order 1, number 2 and downRight at day order 3,
                    // number 5 give x = 27 + 38 = 65, y = 20 + 22 = 42, width 4 * 19 = 76 and
                    // height 3 * 22 = 66.
                    grfx.DrawRectangle(selectionBorderPen,
                        HEADER_CELL_WIDTH + upLeft.Number * CELL_WIDTH,
                        FIGURE_Y_OFFSET + CELL_HEIGHT * upLeft.DayByOrder,
                        (downRight.Number - upLeft.Number + 1) * CELL_WIDTH,
                        (downRight.DayByOrder - upLeft.DayByOrder + 1) * CELL_HEIGHT);
                }
            }

            // The GDI+ objects created at the start of the paint are released after every paint.
            borderPen.Dispose();
            selectionBorderPen.Dispose();
            separatorPen.Dispose();
            drawFont.Dispose();
            boldFont.Dispose();
            textBrush.Dispose();
            cellBrush.Dispose();
            checkedCellBrush.Dispose();
        }

        /// <summary>
        /// Returns null for an empty selection, otherwise a Pair of corner cells. upLeft moves to a
        /// cell with a smaller day order, or to a smaller number on the same day; downRight mirrors
        /// that with larger values. So upLeft is the lowest number in the earliest selected row,
        /// and downRight is the highest number in the latest row.
        /// </summary>
        protected virtual Pair GetSelectionCellPoints()
        {
            if (m_SelectedTableCells.Count == 0)
                return null;
            TimeTableCellInfo upLeft = m_SelectedTableCells[0];
            TimeTableCellInfo downRight = m_SelectedTableCells[0];
            foreach (TimeTableCellInfo Cell in m_SelectedTableCells)
            {
                if (Cell.DayByOrder < upLeft.DayByOrder)
                    upLeft = Cell;
                else if (Cell.Day == upLeft.Day && Cell.Number < upLeft.Number)
                    upLeft = Cell;
                if (Cell.DayByOrder > downRight.DayByOrder)
                    downRight = Cell;
                else if (Cell.Day == downRight.Day && Cell.Number > downRight.Number)
                    downRight = Cell;
            }
            return new Pair(upLeft, downRight);
        }

        #endregion

        #region Mouse events

        /// <summary>
        /// Toggles only while the drag selection holds at most one cell. MouseDown has already
        /// cleared that selection, so toggling happens unless the press moved across cells. The
        /// designer also routes MouseDoubleClick here. Clicks outside every hit area do nothing.
        /// </summary>
        private void pContent_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_SelectedTableCells.Count <= 1)
            {
                Pair PointedArea = RecognizeArea(e.Location);
                if (PointedArea == null)
                    return;
                int Day = (int)PointedArea.First;
                int Number = (int)PointedArea.Second;

                // Collects this click's changes from empty so the event carries only them.
                m_ChangedTableCells.Clear();

                if (Day >= 0 && Day <= 6)
                {
                    if (Number >= 0 && Number < 24)
                    {
                        for (int i = 0; i < m_TableCells.Count; ++i)
                            if (m_TableCells[i].Day == TimeTableInfo.CurrentCultureDayOfWeek(Day) && m_TableCells[i].Number == Number)
                            {
                                // A cell that has no value or is checked becomes unchecked; an
                                // unchecked cell becomes checked.
                                if (!m_TableCells[i].Selected.HasValue)
                                    CheckCell(TimeTableInfo.CurrentCultureDayOfWeek(Day), Number, false, false);
                                else if (m_TableCells[i].Selected.Value)
                                    CheckCell(TimeTableInfo.CurrentCultureDayOfWeek(Day), Number, false, false);
                                else
                                    CheckCell(TimeTableInfo.CurrentCultureDayOfWeek(Day), Number, true, false);
                            }
                    }
                    else if (Number == -1)
                    {
                        // A day-label click checks the whole day unless all 24 cells are already
                        // checked, in which case it unchecks them; for example, 23 checked and 1
                        // unchecked results in all 24 checked.
                        bool DayIsCompletelyChecked = true;
                        foreach (TimeTableCellInfo Cell in m_TableCells)
                        {
                            if (Cell.Day == TimeTableInfo.CurrentCultureDayOfWeek(Day))
                                if (!Cell.Selected.Value)
                                {
                                    DayIsCompletelyChecked = false;
                                    break;
                                }
                        }
                        for(int i = 0; i < m_TableCells.Count; ++i)
                            if (m_TableCells[i].Day == TimeTableInfo.CurrentCultureDayOfWeek(Day))
                                CheckCell(TimeTableInfo.CurrentCultureDayOfWeek(Day), m_TableCells[i].Number, !DayIsCompletelyChecked, false);
                    }
                }
                // Raises the event only if some cell was passed to CheckCell, then repaints once
                // for the whole change.
                if (this.OnTimeTableChanged != null && m_ChangedTableCells.Count > 0)
                    this.OnTimeTableChanged.Invoke(this, new TimeTableEventArgs(this.m_ChangedTableCells.ToArray()));

                Refresh();
            }
        }

        /// <summary>
        /// Checks cell on figure
        /// </summary>
        /// <param name="Day">Day</param>
        /// <param name="CellNumber">Cell's number</param>
        /// <param name="Checked">Checked/Unchecked</param>
        /// <param name="NeedToUpdate">Need to refresh figure</param>
        public virtual void CheckCell(DayOfWeek Day, int CellNumber, bool Checked, bool NeedToUpdate)
        {
            // Sets only the first matching cell and records it in m_ChangedTableCells even when it
            // already held that value. Callers inside the control pass NeedToUpdate false and call
            // Refresh once afterwards. Public callers add to the same list, which only the click
            // and menu handlers clear.
            foreach (TimeTableCellInfo Cell in m_TableCells)
                if (Cell.Day == Day && Cell.Number == CellNumber)
                {
                    Cell.Selected = Checked;
                    m_ChangedTableCells.Add(Cell);
                    break;
                }

            if (NeedToUpdate)
                Refresh();
        }

        /// <summary>
        /// Uses the checked-cell color only where this cell and the one above are both checked,
        /// marking a line inside a checked block; the first row and all other cases use the border
        /// color. The caller disposes the returned pen.
        /// </summary>
        protected Pen UpperBorderPen(TimeTableCellInfo Cell)
        {
            if (Cell.DayByOrder == 0)
                return new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_BorderColor));
            else
                if (Cell.Selected.Value)
                    if (GetCellAt(Cell.DayByOrder - 1, Cell.Number).Selected.Value)
                        return new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_CheckedCellBorderColor));
                    else
                        return new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_BorderColor));
                else
                    return new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_BorderColor));
        }
        /// <summary>
        /// Right edge: hour 23 uses the separator color, and a line between two checked neighbors
        /// uses the checked-cell color. Otherwise a cell whose EndSecond is a multiple of 21600
        /// gets the separator color, and any other cell gets the border color. The neighbor is
        /// number + 1 on the same day order.
        /// </summary>
        protected Pen RightBorderPen(TimeTableCellInfo Cell)
        {
            if (Cell.Number == 23)
                return new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_SeparatorBorderColor));
            else
                if (Cell.Selected.Value)
                    if (GetCellAt(Cell.DayByOrder, Cell.Number + 1).Selected.Value)
                        return new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_CheckedCellBorderColor));
                    else
                        if (Cell.EndSecond % (SEPARATE_EACH_HOURS * 60 * 60) == 0)
                            return new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA,
                                m_SeparatorBorderColor));
                        else
                            return new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_BorderColor));
                else
                    if (Cell.EndSecond % (SEPARATE_EACH_HOURS * 60 * 60) == 0)
                        return new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA,
                            m_SeparatorBorderColor));
                    else
                        return new Pen(Color.FromArgb(this.Enabled ? 255 : DISABLED_COLOR_ALPHA, m_BorderColor));
        }

        /// <summary>
        /// Find cell by Day and Number
        /// </summary>
        /// <param name="Day">Day of cell</param>
        /// <param name="Number">Number of cell</param>
        /// <returns>Cell</returns>
        protected TimeTableCellInfo GetCellAt(int Day, int Number)
        {
            // Linear search by day order, not DayOfWeek; returns null when no cell has that
            // position.
            foreach (TimeTableCellInfo Cell in m_TableCells)
                if (Cell.DayByOrder == Day && Cell.Number == Number)
                    return Cell;
            return null;
        }

        /// <summary>
        /// Determines whether a point is in a convex polygon
        /// </summary>
        /// <param name="Points">Polygon's points</param>
        /// <param name="CheckPoint">Given point</param>
        /// <returns>True/False</returns>
        protected bool IsPointInQuadrangle(Point[] Points, Point CheckPoint)
        {
            // Walks the edges in order, closing from the last point back to the first, and rejects
            // the point as soon as it lies on the positive side of any edge. With corners listed
            // bottom-left, top-left, top-right, bottom-right, an inside point gives negative
            // values and a point on an edge gives zero, so edges count as inside.
            for (int i = 0; i < Points.Length; ++i)
            {
                Point P1, P2;
                if (i != Points.Length - 1)
                {
                    P1 = Points[i];
                    P2 = Points[i + 1];
                }
                else
                {
                    P1 = Points[i];
                    P2 = Points[0];
                }
                if (CalculateEdge(P1, P2, CheckPoint) > 0) // Point is on right of the edge
                    return false;
            }
            return true;
        }

        private int CalculateEdge(Point P1, Point P2, Point CheckPoint)
        {
            // Cross product of the edge vector and the vector to the point. For the square
            // (0,10),(0,0),(10,0),(10,10), the point (15, 5) against edge (10,0)-(10,10) gives (0
            // - 5) * 0 - (15 - 10) * (0 - 10) = 50, so the point is outside.
            return (P1.Y - CheckPoint.Y) * (P2.X - P1.X) - (CheckPoint.X - P1.X) * (P1.Y - P2.Y);
        }

        /// <summary>
        /// Determines points's position
        /// </summary>
        /// <param name="pt">Point</param>
        /// <returns>Day and cell index of point</returns>
        protected virtual Pair RecognizeArea(Point pt)
        {
            // Returns the first area from the last paint that contains the point, as a Pair of day
            // order and number (-1 for the day label), or null when no area does.
            foreach (System.Collections.Generic.KeyValuePair<Pair, Point[]> area in m_Cells)
            {
                if (IsPointInQuadrangle(area.Value, pt))
                {
                    return area.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Selects cells which are placed in selection rectangle
        /// </summary>
        protected virtual void SelectCells(Point StartPoint, Point EndPoint)
        {
            // A zero-size drag selects nothing and leaves the previous selection untouched.
            if (StartPoint == EndPoint)
                return;

            // When the drag goes down-right or up-left, the X values are swapped so the four
            // selection corners run in the same rotation as the cell corners; for example, start
            // (10,10) to end (50,40) becomes (50,10) to (10,40). Point is a value type, so tmp
            // keeps the old end.
            if (StartPoint.X < EndPoint.X && StartPoint.Y < EndPoint.Y ||
                StartPoint.X > EndPoint.X && StartPoint.Y > EndPoint.Y)
            {
                Point tmp = EndPoint;
                EndPoint.X = StartPoint.X;
                StartPoint.X = tmp.X;
            }

            // Rebuilt from scratch on every mouse move of the drag.
            m_SelectedTableCells.Clear();

            Point[] SelectionPoints = new Point[] {
                    StartPoint, 
                    new Point(StartPoint.X, EndPoint.Y),
                    EndPoint, 
                    new Point(EndPoint.X, StartPoint.Y)
                };
            
            // A cell is taken if one of its corners lies inside the selection rectangle, or if one
            // of the selection's corners lies inside the cell; day-label areas are skipped.
            foreach (System.Collections.Generic.KeyValuePair<Pair, Point[]> area in m_Cells)
            {
                int Day = (int)area.Key.First;
                int Number = (int)area.Key.Second;

                if (Day >= 0 && Day <= 6 && Number != -1)
                {
                    bool IsCellSelected = false;
                    foreach (Point pt in area.Value)
                        if (IsPointInQuadrangle(SelectionPoints, pt))
                        {
                            m_SelectedTableCells.Add(GetCellAt(Day, Number));
                            IsCellSelected = true;
                            break;
                        }
                    if (!IsCellSelected)
                        foreach (Point pt in SelectionPoints)
                            if (IsPointInQuadrangle(area.Value, pt))
                            {
                                m_SelectedTableCells.Add(GetCellAt(Day, Number));
                                IsCellSelected = true;
                                break;
                            }
                }
            }

            // A selection thinner than one cell can cross cells that neither test catches, since
            // no corners fall inside each other. When both ends lie in one row, every cell of that
            // row between their numbers is added. When they share one column, every cell between
            // their day orders is added.
            Pair PointsToContinue = this.GetSelectionCellPoints();
            if (PointsToContinue != null)
            {
                TimeTableCellInfo upLeft = (TimeTableCellInfo)PointsToContinue.First;
                TimeTableCellInfo downRight = (TimeTableCellInfo)PointsToContinue.Second;
                if (upLeft.Day == downRight.Day)
                {
                    foreach (TimeTableCellInfo Cell in m_TableCells)
                        if (Cell.Day == upLeft.Day &&
                            Cell.Number > upLeft.Number &&
                            Cell.Number < downRight.Number &&
                            !m_SelectedTableCells.Contains(Cell))
                        {
                            m_SelectedTableCells.Add(Cell);
                        }
                }
                else if (upLeft.Number == downRight.Number)
                {
                    foreach (TimeTableCellInfo Cell in m_TableCells)
                        if (Cell.Number == upLeft.Number &&
                            Cell.DayByOrder > upLeft.DayByOrder &&
                            Cell.DayByOrder < downRight.DayByOrder &&
                            !m_SelectedTableCells.Contains(Cell))
                        {
                            m_SelectedTableCells.Add(Cell);
                        }
                }
            }
            // Repaints so the red frame follows the drag.
            Refresh();
        }

        /// <summary>
        /// Cancel available selectings
        /// </summary>
        protected virtual void CancelSelection()
        {
            // Ends any drag and empties the selection; the cells' checked values are not touched.
            this.m_bIsSelecting = false;
            this.m_SelectedTableCells.Clear();
            Refresh();
        }

        /// <summary>
        /// Returns selection cells's available selection
        /// </summary>
        /// <returns>True/False/Null</returns>
        protected virtual bool? SelectionCellsStatus()
        {
            // Null for an empty selection or one that mixes checked and unchecked cells; otherwise
            // the value they all share.
            if (m_SelectedTableCells.Count == 0)
                return null;

            bool defaultSelection = m_SelectedTableCells[0].Selected.Value;
            foreach (TimeTableCellInfo Cell in m_SelectedTableCells)
                if (Cell.Selected.Value != defaultSelection)
                    return null;
            return defaultSelection;
        }

        #endregion

        #region Мышь

        private void pContent_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag, and pressing it drops any previous selection.
            if (e.Button == MouseButtons.Left)
            {
                m_SelectedTableCells.Clear();
                m_bIsSelecting = true;
                m_StartSelectionPoint = e.Location;
            }
        }

        private void pContent_MouseMove(object sender, MouseEventArgs e)
        {
            // While dragging, each move reselects from the press point to the current point.
            if (m_bIsSelecting)
            {
                this.SelectCells(m_StartSelectionPoint, e.Location);
            }
            else
            {
                Pair PointedArea = RecognizeArea(e.Location);
                if (PointedArea == null)
                    return;
                int Day = (int)PointedArea.First;
                int Number = (int)PointedArea.Second;

                string DayText = string.Empty;
                switch (TimeTableInfo.CurrentCultureDayOfWeek(Day))
                {
                    case DayOfWeek.Sunday: DayText = Fence.Properties.Resources.S100816; break;
                    case DayOfWeek.Monday: DayText = Fence.Properties.Resources.S100810; break;
                    case DayOfWeek.Tuesday: DayText = Fence.Properties.Resources.S100811; break;
                    case DayOfWeek.Wednesday: DayText = Fence.Properties.Resources.S100812; break;
                    case DayOfWeek.Thursday: DayText = Fence.Properties.Resources.S100813; break;
                    case DayOfWeek.Friday: DayText = Fence.Properties.Resources.S100814; break;
                    case DayOfWeek.Saturday: DayText = Fence.Properties.Resources.S100815; break;
                }

                // Hour cells extend the day text using S900600 and the hour range, where the end
                // wraps 24 to 0: number 23 formats with 23 and 0, and number 5 with 5 and 6. Label
                // areas keep the plain day text.
                if (Number >= 0 && Number < 24)
                {
                    DayText = string.Format(Fence.Properties.Resources.S900600, DayText, Number, Number + 1 == 24 ? 0 : Number + 1);
                }

                // An empty text is recorded but leaves the previous tooltip in place.
                if (DayText != m_sLastToolTip)
                {
                    m_sLastToolTip = DayText;
                    if (!String.IsNullOrEmpty(DayText))
                    {
                        this.tt.SetToolTip(pContent, DayText);
                    }
                }
            }
        }

        private void pContent_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag but keeps the selection so the menu can act on it; the menu opens at
            // the release point only when more than one cell is selected.
            if (m_bIsSelecting)
            {
                this.m_bIsSelecting = false;
                if (m_SelectedTableCells.Count > 1)
                    this.cm.Show(this.PointToScreen(e.Location));
            }
        }

        #endregion

        #region Меню

        private void miCancel_Click(object sender, System.EventArgs e)
        {
            this.CancelSelection();
        }

        private void miChangeSelectionStatus_Click(object sender, System.EventArgs e)
        {
            // The item's Tag gives the new value: miOn carries "False" and unchecks every selected
            // cell, while miOff carries "True" and checks them.
            bool selection = Convert.ToBoolean(((ToolStripMenuItem)sender).Tag);
            m_ChangedTableCells.Clear();
            foreach (TimeTableCellInfo Cell in m_SelectedTableCells)
            {
                this.CheckCell(Cell.Day, Cell.Number, selection, false);
            }
            if (this.OnTimeTableChanged != null && m_ChangedTableCells.Count > 0)
                this.OnTimeTableChanged.Invoke(this, new TimeTableEventArgs(this.m_ChangedTableCells.ToArray()));
            // The selection is dropped after the change and the control repaints.
            this.CancelSelection();
        }

        private void cm_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A mixed or empty selection shows both items. If all cells are checked, only miOn,
            // which unchecks, stays visible; if none are, only miOff, which checks, stays visible.
            if (!this.SelectionCellsStatus().HasValue)
            {
                miOn.Visible = true;
                miOff.Visible = true;
            }
            else
            {
                if (this.SelectionCellsStatus().Value)
                {
                    miOn.Visible = true;
                    miOff.Visible = false;
                }
                else
                {
                    miOn.Visible = false;
                    miOff.Visible = true;
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised after a click or menu action changed at least one cell, carrying the cells passed
        /// to CheckCell during that action.
        /// </summary>
        public event EventHandler<TimeTableEventArgs> OnTimeTableChanged;

        #endregion
    }
}
