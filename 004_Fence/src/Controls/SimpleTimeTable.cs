/*
 * Draws a 24-hour schedule as a ring of hour cells around a two-tone day/night centre, and lets
 * the user toggle hours by clicking. The constructor builds two things: hit-test polygons keyed by
 * hour (0–23) or by a negative region code, and a list of 24 cell records whose nullable Selected
 * value holds all of the schedule state. DrawTimeTable repaints from that list whenever the panel
 * paints. The mouse handlers turn the cursor position into a key through RecognizeArea, then
 * either show a tooltip or change cells through CheckCell. CheckCell records each changed cell, so
 * the click handler can pass those cells to TimeTableChanged before it repaints. FillTable loads
 * an outside schedule through the same CheckCell path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using Fence.Engine.Entities;
using Fence.Properties;


namespace Fence.Controls
{
    /// <summary>
    /// The ring uses a fixed pixel layout: six rectangles across the top (hours 9–14), six across
    /// the bottom (hours 2, 1, 0, 23, 22, 21 from left to right), and six 30° wedges on each side
    /// (hours 3–8 on the left, 15–20 on the right).
    /// </summary>
    public class SimpleTimeTable : UserControl
    {
        #region Заголовки

        /// <summary>
        /// The region keys are negative so they can share m_Cells with the hour keys 0–23 without
        /// colliding, and so they fall outside the 0–23 range tests in the mouse handlers.
        /// </summary>
        protected const int REGION_DAY = -1;
        protected const int REGION_NIGHT = -2;
        /// <summary>
        /// Hit-test polygons by key. Each polygon must be convex, with its vertices in clockwise
        /// screen order, because IsPointInQuadrangle rejects a point that lies on the positive side
        /// of any edge.
        /// </summary>
        protected Dictionary<Int32, Point[]> m_Cells;
        /// <summary>
        /// Last tooltip text computed in pContent_MouseMove. It starts as null, so the first mouse
        /// move always differs from it.
        /// </summary>
        protected string m_sLastToolTip;
        protected const int QUAD_CELL_HEIGHT = 18;
        protected const int QUAD_CELL_WIDTH = 25;
        /// <summary>
        /// The side wedges come from a circle 100 pixels across, with radius 50. The inner disk
        /// drawn over them has radius 32, which leaves a band 18 pixels wide (50 − 32), the same as
        /// QUAD_CELL_HEIGHT.
        /// </summary>
        protected const int FIGURE_HEIGHT = 100;
        /// <summary>
        /// The top and bottom rows start one cell width past this offset, at x = 50 + 25 = 75. The
        /// left circle starts at FIGURE_Y_OFFSET on both axes.
        /// </summary>
        protected const int FIGURE_X_OFFSET = 50;
        protected const int FIGURE_Y_OFFSET = 25;
        protected const int TEXT_OFFSET = 4;
        /// <summary>
        /// Alpha given to the pen, the cell brushes and the text while the control is disabled: 48
        /// of 255, about a fifth of full opacity.
        /// </summary>
        protected const Int32 DISABLED_COLOR_ALPHA = 48;
        protected Color m_BorderColor = Color.Gray;
        /// <summary>
        /// Selected true paints with m_CheckedCellColor and false with m_UncheckedCellColor. Null
        /// paints a horizontal hatch of m_MixedCellColor over m_CheckedCellColor.
        /// </summary>
        protected Color m_CheckedCellColor = Color.White;
        protected Color m_UncheckedCellColor = Color.FromArgb(146, 181, 48);
        protected Color m_MixedCellColor = Color.FromArgb(146, 181, 48);
        protected Color m_DayCellColor = Color.White;
        protected Color m_NightCellColor = Color.FromArgb(51, 51, 51);
        protected Color m_TextColor = Color.FromArgb(51, 51, 51);
        /// <summary>
        /// One record per hour, with the list index equal to the hour number. CheckCell relies on
        /// this because it indexes directly, while the click handler searches by Number.
        /// </summary>
        protected List<TimeTableCellInfo> m_TableCells;
        /// <summary>
        /// Cells changed since the last clear. The click handler clears it before changing
        /// anything, but FillTable and direct CheckCell calls only append to it, so the same cell
        /// can appear more than once.
        /// </summary>
        protected List<TimeTableCellInfo> m_ChangedTableCells;

        /// <summary>
        /// Raised only from a click that changed at least one cell. The array holds references to
        /// the internal cell records themselves.
        /// </summary>
        public event EventHandler<TimeTableEventArgs> TimeTableChanged;

        #endregion Заголовки

        #region Конструкторы

        /// <summary>
        /// The polygon literals below are in panel pixels before the 7-pixel downward shift applied
        /// near the end of this constructor.
        /// </summary>
        public SimpleTimeTable()
        {
            // Метод, необходимый для поддержки конструктора
            InitializeComponent();

            // Создаем области идентификации ячеек
            m_Cells = new Dictionary<Int32, Point[]>();
            // Ночные ячейки
            m_Cells.Add(REGION_NIGHT, new Point[]
                {
                    new Point(44, 69),
                    new Point(256, 69), 
                    new Point(248, 89),
                    new Point(229, 99), 
                    new Point(70, 99),
                    new Point(51, 88)
                });
            // The day polygon's bottom edge at y 67 and the night polygon's top edge at y 69 leave
            // two rows of pixels between them that belong to neither region.
            m_Cells.Add(REGION_DAY, new Point[]
                {
                    new Point(44, 67),
                    new Point(53, 46),
                    new Point(71, 38),
                    new Point(228, 37),
                    new Point(248, 47),
                    new Point(256, 67)
                });


            // Ячейки часов
            m_Cells.Add(0, new Point[]
                {
                    new Point(126, 117),
                    new Point(126, 101),
                    new Point(149, 101),
                    new Point(149, 117)
                }); 
            // In the bottom row the hour number grows from right to left: 0 at x 126–149, 1 at
            // 100–124, 2 at 76–99. The row then continues with 23, 22 and 21 to the right of
            // centre.
            m_Cells.Add(1, new Point[]
                {
                    new Point(100, 117),
                    new Point(101, 101),
                    new Point(124, 101),
                    new Point(124, 117)
                }); 
            m_Cells.Add(2, new Point[]
                {
                    new Point(76, 117),
                    new Point(76, 101),
                    new Point(99, 101),
                    new Point(99, 117)
                });
            // Hours 3–8 and 15–20 are the side wedges, given here as four-point quadrilaterals
            // that approximate the drawn arcs.
            m_Cells.Add(3, new Point[]
                {
                    new Point(51, 111),
                    new Point(60, 97),
                    new Point(74, 101),
                    new Point(74, 117)
                });
            m_Cells.Add(4, new Point[]
                {
                    new Point(33, 94),
                    new Point(47, 86),
                    new Point(58, 96),
                    new Point(50, 110)
                });
            m_Cells.Add(5, new Point[]
            {
                    new Point(26, 69),
                    new Point(42, 69),
                    new Point(47, 84),
                    new Point(32, 92)
                });
            m_Cells.Add(6, new Point[]
                {
                    new Point(26, 67),
                    new Point(32, 44),
                    new Point(46, 53),
                    new Point(42, 67)
                });
            m_Cells.Add(7, new Point[]
                {
                    new Point(33, 43),
                    new Point(50, 26),
                    new Point(58, 40),
                    new Point(47, 51)
                });
            m_Cells.Add(8, new Point[]
                {
                    new Point(59, 39),
                    new Point(51, 25),
                    new Point(74, 19),
                    new Point(74, 35)
                });
            m_Cells.Add(9, new Point[]
                {
                    new Point(76, 35),
                    new Point(76, 19),
                    new Point(99, 19),
                    new Point(99, 35)
                });
            m_Cells.Add(10, new Point[]
                {
                    new Point(101, 35),
                    new Point(101, 19),
                    new Point(124, 19),
                    new Point(124, 35)
                });
            m_Cells.Add(11, new Point[]
                {
                    new Point(126, 35),
                    new Point(126, 19),
                    new Point(149, 19),
                    new Point(149, 35)
                });
            m_Cells.Add(12, new Point[]
                {
                    new Point(151, 35),
                    new Point(151, 19),
                    new Point(174, 19),
                    new Point(174, 35)
                });
            m_Cells.Add(13, new Point[]
                {
                    new Point(176, 35),
                    new Point(176, 19),
                    new Point(199, 19),
                    new Point(199, 35)
                });
            m_Cells.Add(14, new Point[]
                {
                    new Point(201, 35),
                    new Point(201, 19),
                    new Point(224, 19),
                    new Point(224, 35)
                });
            m_Cells.Add(15, new Point[]
                {
                    new Point(226, 35),
                    new Point(226, 19),
                    new Point(249, 26),
                    new Point(241, 39)
                });
            m_Cells.Add(16, new Point[]
                {
                    new Point(242, 40),
                    new Point(250, 26),
                    new Point(267, 44),
                    new Point(253, 51)
                });
            m_Cells.Add(17, new Point[]
                {
                    new Point(258, 67),
                    new Point(254, 53),
                    new Point(268, 44),
                    new Point(274, 67)
                });
            // The polygon for hour 18.
            m_Cells.Add(18, new Point[]
                {
                    new Point(254, 83),
                    new Point(258, 69),
                    new Point(274, 69),
                    new Point(268, 92)
                });
            m_Cells.Add(19, new Point[]
                {
                    new Point(242, 96),
                    new Point(253, 85),
                    new Point(267, 94),
                    new Point(250, 110)
                });
            m_Cells.Add(20, new Point[]
                {
                    new Point(226, 117),
                    new Point(226, 101),
                    new Point(241, 97),
                    new Point(249, 111)
                });
            m_Cells.Add(21, new Point[]
                {
                    new Point(201, 117),
                    new Point(201, 101),
                    new Point(224, 101),
                    new Point(224, 117)
                });
            m_Cells.Add(22, new Point[]
                {
                    new Point(176, 117),
                    new Point(176, 101),
                    new Point(199, 101),
                    new Point(199, 117)
                });
            m_Cells.Add(23, new Point[]
                {
                    new Point(151, 117),
                    new Point(151, 101),
                    new Point(174, 101),
                    new Point(174, 117)
                });

            // Немного спустимся вниз.
            foreach (var pair in m_Cells)
            {
                // Shifts every polygon 7 pixels down. The assignment changes each Point array
                // element in place, and this is allowed during enumeration because no dictionary
                // entry is added or removed.
                for (Int32 i = 0; i < pair.Value.Length; i++)
                {
                    pair.Value[i].Y += 7;
                }
            }


            // Строим весь массив, ставим все расписания на 00-24 по false
            m_TableCells = new List<TimeTableCellInfo>();
            m_ChangedTableCells = new List<TimeTableCellInfo>();
            // Every hour starts unchecked (Selected = false), so nothing is drawn hatched until a
            // null value is set.
            for (int i = 0; i < 24; i++)
                m_TableCells.Add(new TimeTableCellInfo(i, false, 3600));
        }

        #endregion Конструкторы

        #region Вариант расписания

        /// <summary>
        /// Each repaint redraws the whole figure from m_TableCells. The panel is a
        /// DoubleBufferPanel.
        /// </summary>
        private void pContent_Paint(object sender, PaintEventArgs e)
        {
            DrawTimeTable(e.Graphics);
        }

        /// <summary>
        /// Paints in layers: ring cells first, then the inner day/night centre, then the labels.
        /// The centre must come after the wedges, because it covers the parts of the wedges that
        /// meet at each circle's middle and leaves only the outer ring band visible.
        /// </summary>
        protected void DrawTimeTable(Graphics grfx)
        {
            // Используем сглаживание для хода
            grfx.SmoothingMode = SmoothingMode.HighQuality;

            // Объявляем ручку и кисти
            Pen blackPen = new Pen(Color.FromArgb(Enabled ? 255: DISABLED_COLOR_ALPHA, m_BorderColor));
            Brush whiteBrush = new SolidBrush(Color.FromArgb(Enabled ? 255 : DISABLED_COLOR_ALPHA, m_CheckedCellColor));
            Brush greenBrush = new SolidBrush(Color.FromArgb(Enabled ? 255 : DISABLED_COLOR_ALPHA, m_UncheckedCellColor));
            // Mixed (null) cells get horizontal stripes of the unchecked colour over the checked
            // colour. Both colours are faded like the solid brushes when the control is disabled.
            Brush hatchBrush = new HatchBrush(HatchStyle.NarrowHorizontal, Color.FromArgb(Enabled ? 255 : DISABLED_COLOR_ALPHA, m_MixedCellColor), Color.FromArgb(Enabled ? 255 : DISABLED_COLOR_ALPHA, m_CheckedCellColor));


            Font font;
            SizeF dayTextSize, nightTextSize, hourLabelSize;

            // Each pass i draws one top cell, one bottom cell and one wedge on each side, so the
            // six passes cover all 24 hours. For i = 0: top hour 9 at x 75, bottom hour 2 at x 75,
            // left hour 3 from 90° to 120°, and right hour 15 from 270° to 300°.
            for (Int32 i = 0; i < 6; i++)
            {
                Brush loCenterBrush;
                // A top cell at column i shows hour i + 9, so columns 0–5 show hours 9–14.
                if (!m_TableCells[i + 9].Selected.HasValue)
                    loCenterBrush = hatchBrush;
                else
                    if (!m_TableCells[i + 9].Selected.Value)
                    loCenterBrush = greenBrush;
                else
                    loCenterBrush = whiteBrush;

                Brush hiCenterBrush;
                // The bottom-row index runs 2, 1, 0 for i = 0–2 (2 − i), then 23, 22, 21 for i =
                // 3–5 (26 − i). This matches the right-to-left numbering of the hit polygons.
                if (i >= 0 && i < 3)
                {
                    if (!m_TableCells[2 - i].Selected.HasValue)
                        hiCenterBrush = hatchBrush;
                    else
                        if (!m_TableCells[2 - i].Selected.Value)
                        hiCenterBrush = greenBrush;
                    else
                        hiCenterBrush = whiteBrush;
                }
                else
                    if (!m_TableCells[26 - i].Selected.HasValue)
                    hiCenterBrush = hatchBrush;
                else
                    if (!m_TableCells[26 - i].Selected.Value)
                    hiCenterBrush = greenBrush;
                else
                    hiCenterBrush = whiteBrush;

                Brush loSidesBrush;
                // The left wedges show hours i + 3, that is 3–8 from the bottom of the circle up
                // to the top.
                if (!m_TableCells[i + 3].Selected.HasValue)
                    loSidesBrush = hatchBrush;
                else
                    if (!m_TableCells[i + 3].Selected.Value)
                    loSidesBrush = greenBrush;
                else
                    loSidesBrush = whiteBrush;

                Brush hiSidesBrush;
                // The right wedges show hours i + 15, that is 15–20 from the top of the circle
                // down to the bottom.
                if (!m_TableCells[i + 15].Selected.HasValue)
                    hiSidesBrush = hatchBrush;
                else
                    if (!m_TableCells[i + 15].Selected.Value)
                    hiSidesBrush = greenBrush;
                else
                    hiSidesBrush = whiteBrush;


                // Верхние и нижние ячейки
                grfx.DrawRectangle(blackPen, FIGURE_X_OFFSET + QUAD_CELL_WIDTH * (i + 1), FIGURE_Y_OFFSET, QUAD_CELL_WIDTH, QUAD_CELL_HEIGHT);
                grfx.FillRectangle(loCenterBrush, FIGURE_X_OFFSET + QUAD_CELL_WIDTH * (i + 1), FIGURE_Y_OFFSET, QUAD_CELL_WIDTH, QUAD_CELL_HEIGHT);
                grfx.DrawRectangle(blackPen, FIGURE_X_OFFSET + QUAD_CELL_WIDTH * (i + 1), FIGURE_Y_OFFSET + FIGURE_HEIGHT - QUAD_CELL_HEIGHT, QUAD_CELL_WIDTH, QUAD_CELL_HEIGHT);
                grfx.FillRectangle(hiCenterBrush, FIGURE_X_OFFSET + QUAD_CELL_WIDTH * (i + 1), FIGURE_Y_OFFSET + FIGURE_HEIGHT - QUAD_CELL_HEIGHT, QUAD_CELL_WIDTH, QUAD_CELL_HEIGHT);
                // Left
                grfx.FillPie(loSidesBrush, FIGURE_Y_OFFSET, FIGURE_Y_OFFSET, FIGURE_HEIGHT, FIGURE_HEIGHT, 90 + 30 * i, 30);
                // GDI+ measures angles clockwise from the positive x axis. The left wedges
                // therefore start at 90° (straight down) and step up the left side to 270°
                // (straight up).
                grfx.DrawPie(blackPen, FIGURE_Y_OFFSET, FIGURE_Y_OFFSET, FIGURE_HEIGHT, FIGURE_HEIGHT, 90 + 30 * i, 30);
                //Right
                grfx.FillPie(hiSidesBrush, FIGURE_X_OFFSET + FIGURE_HEIGHT + FIGURE_Y_OFFSET, FIGURE_Y_OFFSET, FIGURE_HEIGHT, FIGURE_HEIGHT, 270 + 30 * i, 30);
                // The right circle starts at x = 50 + 100 + 25 = 175, so its centre (225, 75)
                // matches the inner right half-disk. Its wedges run clockwise from 270° (up) down
                // the right side.
                grfx.DrawPie(blackPen, FIGURE_X_OFFSET + FIGURE_HEIGHT + FIGURE_Y_OFFSET, FIGURE_Y_OFFSET, FIGURE_HEIGHT, FIGURE_HEIGHT, 270 + 30 * i, 30);
            }
            
            // A 64-pixel disk at (43, 43) has centre (75, 75), the same as the left circle, and
            // radius 32. Its upper quadrant is day and its lower quadrant is night, and the
            // rectangles below join the two sides. These fills ignore DISABLED_COLOR_ALPHA; the
            // night part turns gray when disabled instead.
            grfx.FillPie(new SolidBrush(m_DayCellColor), 43, 43, 64, 64, 180, 90);
            grfx.DrawPie(blackPen, 43, 43, 64, 64, 180, 90);
            grfx.FillPie(new SolidBrush(Enabled ? m_NightCellColor : Color.Gray), 43, 43, 64, 64, 90, 90);
            grfx.DrawPie(blackPen, 43, 43, 64, 64, 90, 90);

            // The right half uses the same 64-pixel disk centred at (225, 75): 270°–360° is the
            // upper-right day quadrant and 360°–450° is the lower-right night quadrant.
            grfx.FillPie(new SolidBrush(m_DayCellColor), 193, 43, 64, 64, 270, 90);
            grfx.DrawPie(blackPen, 193, 43, 64, 64, 270, 90);
            grfx.FillPie(new SolidBrush(Enabled ? m_NightCellColor : Color.Gray), 193, 43, 64, 64, 360, 90);
            grfx.DrawPie(blackPen, 193, 43, 64, 64, 360, 90);

            // Верхняя граница          
            grfx.FillRectangle(new SolidBrush(m_DayCellColor), 74, 44, 152, 32);
            // Нижняя
            grfx.FillRectangle(new SolidBrush(Enabled ? m_NightCellColor : Color.Gray), 73, 75, 154, 32);
            // Разделение на части первой и второй
            grfx.DrawLine(blackPen, 74, 75, 225, 75);

            // День и ночь на месте
            font = new Font("Tahoma", 13, FontStyle.Bold, GraphicsUnit.Pixel);
            // Both labels are centred on x 150 by adding half the free space of a 200-pixel span
            // to x 50. The first label sits in the upper half and the second at a fixed y of 83 in
            // the lower half. Each is drawn in the other half's colour.
            dayTextSize = grfx.MeasureString(Resources.S901000, font);
            grfx.DrawString(Resources.S901000, font, new SolidBrush(Color.FromArgb(Enabled ? 255 : DISABLED_COLOR_ALPHA, m_NightCellColor)), FIGURE_X_OFFSET + (200 - (int)dayTextSize.Width) / 2, FIGURE_Y_OFFSET + (82 - (int)dayTextSize.Height) / 2 - 5);

            nightTextSize = grfx.MeasureString(Resources.S901001, font);
            grfx.DrawString(Resources.S901001, font, new SolidBrush(Color.FromArgb(Enabled ? 255 : DISABLED_COLOR_ALPHA, m_DayCellColor)), FIGURE_X_OFFSET + (200 - (int)nightTextSize.Width) / 2, 83);

            // Сами цифры

            // 00
            hourLabelSize = grfx.MeasureString("0", font);
            // The hour marks sit outside the ring at four points. "0" goes below the bottom row at
            // y = 25 + 100 + 4 = 129, "12" above the top row with its bottom at y 21, "6"
            // right-aligned to x 21, and "18" starting at x 279.
            grfx.DrawString("0", font, new SolidBrush(Color.FromArgb(Enabled ? 255 : DISABLED_COLOR_ALPHA, m_TextColor)), 150 - (int)(hourLabelSize.Width / 2) + 1, FIGURE_Y_OFFSET + FIGURE_HEIGHT + TEXT_OFFSET);
            // 12
            hourLabelSize = grfx.MeasureString("12", font);
            grfx.DrawString("12", font, new SolidBrush(Color.FromArgb(Enabled ? 255 : DISABLED_COLOR_ALPHA, m_TextColor)), 150 - (int)(hourLabelSize.Width / 2) + 1, 21 - (int)hourLabelSize.Height );
            // 06
            hourLabelSize = grfx.MeasureString("6", font);
            grfx.DrawString("6", font, new SolidBrush(Color.FromArgb(Enabled ? 255 : DISABLED_COLOR_ALPHA, m_TextColor)), 21 - (int)hourLabelSize.Width, 57 + (int)(hourLabelSize.Height / 2) + 1);
            // 18
            hourLabelSize = grfx.MeasureString("18", font);
            grfx.DrawString("18", font, new SolidBrush(Color.FromArgb(Enabled ? 255 : DISABLED_COLOR_ALPHA, m_TextColor)), 279, 57 + (int)(hourLabelSize.Height / 2) + 1);

            blackPen.Dispose();
            whiteBrush.Dispose();
            greenBrush.Dispose();
            hatchBrush.Dispose();
            font.Dispose();
        }

        #endregion Вариант расписания

        #region Обработка клика

        /// <summary>
        /// Tooltip text for the hovered area. Hours 0–22 format a resource with the hour and the
        /// next hour, so hovering hour 9 passes 9 and 10. Hour 23 uses a separate resource with no
        /// arguments, and each region key gets its own fixed text.
        /// </summary>
        private void pContent_MouseMove(object sender, MouseEventArgs e)
        {
            Int32 area = RecognizeArea(e.Location);
            String tip = String.Empty;
            if (area != Int32.MinValue)
            {
                if (area >= 0 && area < 23)
                {
                    tip = String.Format(Resources.S900604, area, area + 1);
                }
                else if (area == 23)
                {
                    tip = Resources.S900601;
                }
                else if (area == REGION_DAY)
                {
                    tip = Resources.S900602;
                }
                else
                {
                    tip = Resources.S900603;
                }
            }

            // The tooltip is set only when the text changes, not on every mouse move. An empty
            // tip, meaning the cursor is outside every polygon, is remembered but leaves the
            // tooltip on its previous text. At startup that text is the resource assigned in
            // InitializeComponent.
            if (tip != m_sLastToolTip)
            {
                m_sLastToolTip = tip;
                if(!String.IsNullOrEmpty(tip))
                {
                    tt.SetToolTip(pContent, tip);
                }
            }
        }

        /// <summary>
        /// Also attached to MouseDoubleClick in InitializeComponent. Clicks that hit no polygon
        /// change nothing and cause no repaint.
        /// </summary>
        private void pContent_MouseClick(object sender, MouseEventArgs e)
        {
            Int32 area = RecognizeArea(e.Location);
            // Если хотя бы одна отметка под курсором в точке
            if (area != Int32.MinValue)
            {
                // Clearing the list first makes the event carry only this click's changes,
                // including any left over from earlier FillTable or CheckCell calls being dropped.
                m_ChangedTableCells.Clear();
                // Если это ячейка часа
                if (area >= 0 && area <= 23)
                {
                    // A click on an hour cycles that cell: unchecked becomes checked, while both
                    // checked and mixed (null) become unchecked.
                    for (int i = 0; i < m_TableCells.Count; i++)
                    {
                        if (m_TableCells[i].Number == area)
                        {
                            if (!m_TableCells[i].Selected.HasValue)
                            {
                                CheckCell(area, false, false);
                            }
                            else
                            {
                                if (m_TableCells[i].Selected.Value)
                                {
                                    CheckCell(area, false, false);
                                }
                                else
                                {
                                    CheckCell(area, true, false);
                                }
                            }
                        }
                    }
                }
                else if (area == REGION_DAY) // День
                {
                    // Day covers hours 6–17. If all twelve are checked, the click unchecks them
                    // all; if any is unchecked or null, it checks them all. Example: 6–16 checked
                    // and 17 null gives allChecked false, so all twelve are set true.
                    bool allChecked = true;
                    for (int i = 6; i < 18; i++)
                    {
                        if (m_TableCells[i].Selected.HasValue)
                        {
                            if (m_TableCells[i].Selected.Value)
                                continue;
                        }
                        allChecked = false;
                        break;
                    }
                    for (int i = 6; i < 18; i++)
                    {
                        CheckCell(i, !allChecked, false);
                    }
                }
                else // Ночь
                {
                    // Night covers hours 0–5 and 18–23 and uses the same all-or-nothing toggle.
                    // The second scan can only leave allChecked as it is or set it false, so an
                    // unchecked or null hour in either block makes the click check all twelve.
                    bool allChecked = true;
                    for (int i = 0; i < 6; i++)
                    {
                        if (m_TableCells[i].Selected.HasValue)
                        {
                            if (m_TableCells[i].Selected.Value)
                                continue;
                        }
                        allChecked = false;
                        break;
                    }
                    for (int i = 18; i < 24; i++)
                    {
                        if (m_TableCells[i].Selected.HasValue)
                        {
                            if (m_TableCells[i].Selected.Value)
                                continue;
                        }
                        allChecked = false;
                        break;
                    }
                    for (int i = 0; i < 6; i++)
                    {
                        CheckCell(i, !allChecked, false);
                    }
                    for (int i = 18; i < 24; i++)
                    {
                        CheckCell(i, !allChecked, false);
                    }
                }
                // Если обработчик есть, и есть от чего - оповестем об изменении
                if(TimeTableChanged != null && m_ChangedTableCells.Count > 0)
                    TimeTableChanged(this, new TimeTableEventArgs(m_ChangedTableCells.ToArray()));
                // This repaint runs after the event handlers, and m_ChangedTableCells keeps its
                // entries until the next click clears it.
                Refresh();
            }
        }

        /// <summary>
        /// Copies Selected from each given record into the matching internal cell, then repaints
        /// once. Hours that are not listed keep their state. A Number outside 0–23 makes CheckCell
        /// throw partway, so earlier records stay applied and no repaint happens. TimeTableChanged
        /// is not raised.
        /// </summary>
        public virtual void FillTable(List<TimeTableCellInfo> TimeTable)
        {
            foreach (TimeTableCellInfo tempInfo in TimeTable)
            {
                CheckCell(tempInfo.Number, tempInfo.Selected, false);
            }
            Refresh();
        }

        /// <summary>
        /// Sets one hour's state by index and appends that cell to m_ChangedTableCells; it raises
        /// no event itself. Pass NeedToUpdate false when changing many cells and repaint once
        /// afterwards, as the click handler and FillTable do.
        /// </summary>
        public virtual void CheckCell(Int32 CellNumber, Boolean? Checked, bool NeedToUpdate)
        {
            if (CellNumber < 0 || CellNumber > 23)
                throw new ArgumentException("CellNumber не должен быть целым числом менее 0 или более 23.");

            m_TableCells[CellNumber].Selected = Checked;
            // The stored entry is the internal record, not the caller's object, so later changes
            // to that hour also show in any array already handed out.
            m_ChangedTableCells.Add(m_TableCells[CellNumber]);

            if(NeedToUpdate)
                Refresh();
        }

        /// <summary>
        /// Works for any convex polygon, not only quadrangles; the day and night regions have six
        /// vertices. Each edge is checked, including the closing edge from the last vertex back to
        /// the first. A point on an edge gives 0 and counts as inside.
        /// </summary>
        protected bool IsPointInQuadrangle(Point[] Points, Point CheckPoint)
        {
            for(int i=0; i<Points.Length; i++)
            {
                Point begin;
                Point end;
                if (i != Points.Length - 1)
                {
                    begin = Points[i];
                    end = Points[i + 1];
                }
                else
                {
                    begin = Points[i];
                    end = Points[0];
                }

                if (CalculateEdge(begin, end, CheckPoint) > 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the negated cross product of P1→P2 and P1→CheckPoint. With y growing downward
        /// and vertices in clockwise order, inside points give 0 or less. For hour 0's first
        /// shifted edge, (126,124)→(126,108): point (137,116) gives −11·16 = −176 (inside), while
        /// (120,116) gives 96 (outside).
        /// </summary>
        private Int32 CalculateEdge(Point P1, Point P2, Point CheckPoint)
        {
            return (P1.Y - CheckPoint.Y) * (P2.X - P1.X) - (CheckPoint.X - P1.X) * (P1.Y - P2.Y);
        }

        /// <summary>
        /// Returns the key of the first polygon in m_Cells enumeration that contains the point, or
        /// Int32.MinValue if none does. Because edge points count as inside, a point on a shared
        /// border goes to whichever of the neighbouring polygons is enumerated first.
        /// </summary>
        protected virtual Int32 RecognizeArea(Point pt)
        {
            foreach (var pair in m_Cells)
            {
                if (IsPointInQuadrangle(pair.Value, pt))
                    return pair.Key;
            }
            return Int32.MinValue;
        }

        #endregion Обработка клика

        #region Auto generated

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
        {
            // Disposing the designer container also disposes the tooltip, which was created with
            // that container as its owner.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fence.Controls.SimpleTimeTable));
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.pContent = new Fence.Controls.DoubleBufferPanel();
            this.SuspendLayout();
            // 
            // tt
            // 
            this.tt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(232)))), ((int)(((byte)(169)))));
            // 
            // pContent
            // 
            resources.ApplyResources(this.pContent, "pContent");
            this.pContent.Name = "pContent";
            this.tt.SetToolTip(this.pContent, Fence.Properties.Resources.S100203);
            this.pContent.Paint += new System.Windows.Forms.PaintEventHandler(this.pContent_Paint);
            this.pContent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pContent_MouseClick);
            this.pContent.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pContent_MouseClick);
            this.pContent.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pContent_MouseMove);
            // 
            // SimpleTimeTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pContent);
            this.Name = "SimpleTimeTable";
            this.tt.SetToolTip(this, Fence.Properties.Resources.S100203);
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// tt is the tooltip that pContent_MouseMove updates. pContent is the double-buffered panel
        /// that hosts all drawing and receives all mouse input.
        /// </summary>
        private ToolTip tt;
        private DoubleBufferPanel pContent;

        #endregion Auto generated
    }
}
