/*
 * Holds a weekly grid of hour cells, 24 hours by 7 days, where a cell is selected when no supplied
 * period wholly covers that hour. The constructor builds the grid from periods. GetPeriods and
 * GetShutdownPeriods turn runs of unselected or selected cells back into periods, and
 * GetSimpleTimeTable folds the week into one 24-hour row. The Set and Clear methods edit cells
 * under a lock on the cell list and mark the table changed until Commit resets the flag. Day order
 * everywhere follows CurrentCultureDayOfWeek.
 */
using Fence.Engine.Modules;
using System;
using System.Collections.Generic;

namespace Fence.Engine.Entities
{
    public class TimeTableInfo
    {
        protected const int CELL_DETAIL_TIME = 3600;
        protected const int CELL_SIMPLE_TIME = 3600;
        /// <summary>
        /// The constructor fills this hour-major: all seven days for hour 0, then hour 1, and so
        /// on. As a result, the cells of any one day appear in ascending hour order.
        /// </summary>
        protected List<TimeTableCellInfo> m_AllCells;
        protected List<TimeTablePeriodInfo> m_AllPeriods;
        protected Boolean isChanged = false;

        public Boolean Changed
        {
            get { return isChanged; }
        }

        public delegate void TimeTableChangedEventHandler(object sender, EventArgs e);
        public event TimeTableChangedEventHandler OnTimeTableChanged;

        /// <summary>
        /// True only when every hour is uniformly selected or unselected across all seven days; a
        /// single mixed hour (null) makes it false.
        /// </summary>
        public virtual Boolean IsSimple
        {
            get
            {
                List<TimeTableCellInfo> simple = GetSimpleTimeTable();
                for (int i = 0; i < simple.Count; i++)
                {
                    if (simple[i].Selected == null)
                        return false;
                }
                return true;
            }
        }

        public TimeTableInfo(List<TimeTablePeriodInfo> AllPeriods)
        {
            this.m_AllCells = new List<TimeTableCellInfo>();
            this.m_AllPeriods = AllPeriods;

            // Example: one Monday period starting at 32400 and lasting 7200 contains the spans
            // 32400–36000 and 36000–39600. The Monday cells for hours 9 and 10 therefore become
            // unselected, and every other cell stays selected.
            for (int s = 0; s < 24; s++)
            {
                for (int d = 0; d < 7; d++)
                {
                    Boolean sel = true;
                    for (int p = 0; p < this.m_AllPeriods.Count; p++)
                    {
                        if (this.m_AllPeriods[p].Day == CurrentCultureDayOfWeek(d) && this.m_AllPeriods[p].IsPeriodIncluded(s * CELL_SIMPLE_TIME, s * CELL_SIMPLE_TIME + CELL_SIMPLE_TIME))
                        {
                            sel = false;
                            break;
                        }
                    }
                    this.m_AllCells.Add(new TimeTableCellInfo(s, sel, CELL_SIMPLE_TIME, CurrentCultureDayOfWeek(d)));
                }
            }
        }

        /// <summary>
        /// For each day in culture order, this walks that day's cells in hour order. It starts a
        /// period at an unselected cell, lengthens it by one hour for each following unselected
        /// cell, and closes it at a selected cell or at the end of the day, so no period crosses
        /// midnight. Example: Monday cells unselected at hours 9, 10 and 11 give one period that
        /// starts at the hour-9 cell's StartSecond and has a length of 10800.
        /// </summary>
        public List<TimeTablePeriodInfo> GetPeriods()
        {
            List<TimeTablePeriodInfo> allp = new List<TimeTablePeriodInfo>();

            TimeTablePeriodInfo currp = null;

            for (int d = 0; d < 7; d++)
            {
                for (int s = 0; s < this.m_AllCells.Count; s++)
                {
                    if (this.m_AllCells[s].Day == CurrentCultureDayOfWeek(d))
                    {
                        // The cast requires every grid cell's Selected to hold a value; a null
                        // here throws.
                        if ((Boolean)this.m_AllCells[s].Selected)
                        {
                            if (currp != null)
                            {
                                allp.Add(currp);
                                currp = null;
                            }
                        }
                        else
                        {
                            if (currp == null)
                                currp = new TimeTablePeriodInfo(this.m_AllCells[s].StartSecond, CELL_SIMPLE_TIME, CurrentCultureDayOfWeek(d));
                            else
                                currp.SecondsLength += CELL_SIMPLE_TIME;
                        }
                    }
                }
                if (currp != null)
                {
                    allp.Add(currp);
                    currp = null;
                }
            }

            return allp;
        }

        /// <summary>
        /// Uses the same walk as GetPeriods with the roles swapped: each period is a run of
        /// selected cells within one day.
        /// </summary>
        public List<TimeTablePeriodInfo> GetShutdownPeriods()
        {
            List<TimeTablePeriodInfo> allp = new List<TimeTablePeriodInfo>();

            TimeTablePeriodInfo currp = null;

            for (int d = 0; d < 7; d++)
            {
                for (int s = 0; s < this.m_AllCells.Count; s++)
                {
                    if (this.m_AllCells[s].Day == CurrentCultureDayOfWeek(d))
                    {
                        if (!(Boolean)this.m_AllCells[s].Selected)
                        {
                            if (currp != null)
                            {
                                allp.Add(currp);
                                currp = null;
                            }
                        }
                        else
                        {
                            if (currp == null)
                                currp = new TimeTablePeriodInfo(this.m_AllCells[s].StartSecond, CELL_SIMPLE_TIME, CurrentCultureDayOfWeek(d));
                            else
                                currp.SecondsLength += CELL_SIMPLE_TIME;
                        }
                    }
                }
                if (currp != null)
                {
                    allp.Add(currp);
                    currp = null;
                }
            }

            return allp;
        }

        /// <summary>
        /// For each hour, counts the days whose period contains it. A count of 0 gives true, 1 to 6
        /// gives null, and 7 gives false; anything higher throws. Example: an hour covered on five
        /// weekdays counts 5 and becomes null.
        /// </summary>
        public virtual List<TimeTableCellInfo> GetSimpleTimeTable()
        {
            List<TimeTableCellInfo> all = new List<TimeTableCellInfo>();
            List<TimeTablePeriodInfo> allp = GetPeriods();

            for (int h = 0; h < 24; h++)
            {
                TimeTableCellInfo ctt = new TimeTableCellInfo(h, false, CELL_SIMPLE_TIME);
                int sel = 0;

                for (int p = 0; p < allp.Count; p++)
                {
                    if (allp[p].IsPeriodIncluded(ctt.StartSecond, ctt.EndSecond))
                    {
                        sel++;
                    }
                }

                if (sel == 0)
                    ctt.Selected = true;
                else if (sel < 7)
                    ctt.Selected = null;
                else if (sel == 7)
                    ctt.Selected = false;
                else
                    throw new Exception("Critical logic error occured while calculating time table.");

                all.Add(ctt);
            }

            return all;
        }

        public virtual List<TimeTableCellInfo> GetDetailTimeTable()
        {
            List<TimeTableCellInfo> all = new List<TimeTableCellInfo>();

            for (int t = 0; t < m_AllCells.Count; t++)
            {
                all.Add(new TimeTableCellInfo(m_AllCells[t].Number, m_AllCells[t].Selected, m_AllCells[t].Seconds, m_AllCells[t].Day));
            }

            return all;
        }

        /// <summary>
        /// Copies Cell.Selected into every grid cell that Cell.IsPeriodIncluded accepts, ignoring
        /// the day, so one hour of the simple table sets that hour across the whole week. The
        /// changed flag is set even if no cell matches, and no event is raised.
        /// </summary>
        public virtual void SetSimpleCell(TimeTableCellInfo Cell)
        {
            lock (this.m_AllCells)
            {
                isChanged = true;
                for (int i = 0; i < this.m_AllCells.Count; i++)
                {
                    if (Cell.IsPeriodIncluded(this.m_AllCells[i].StartSecond, this.m_AllCells[i].EndSecond))
                    {
                        this.m_AllCells[i].Selected = Cell.Selected;
                    }
                }
            }
        }

        /// <summary>
        /// Works like SetSimpleCell but touches only cells whose day equals Cell.Day.
        /// </summary>
        public virtual void SetDetailedCell(TimeTableCellInfo Cell)
        {
            lock (this.m_AllCells)
            {
                isChanged = true;
                for (int i = 0; i < this.m_AllCells.Count; i++)
                {
                    if (Cell.Day == this.m_AllCells[i].Day && Cell.IsPeriodIncluded(this.m_AllCells[i].StartSecond, this.m_AllCells[i].EndSecond))
                    {
                        this.m_AllCells[i].Selected = Cell.Selected;
                    }
                }
            }
        }

        /// <summary>
        /// Marks every cell unselected, so GetPeriods then yields one whole-day period per day.
        /// This is the only method that raises OnTimeTableChanged, and it does so while still
        /// holding the lock.
        /// </summary>
        public virtual void ClearTimeTable()
        {
            lock (this.m_AllCells)
            {
                isChanged = true;
                for (int i = 0; i < this.m_AllCells.Count; i++)
                {
                    this.m_AllCells[i].Selected = false;
                }

                if (OnTimeTableChanged != null)
                {
                    OnTimeTableChanged(this, EventArgs.Empty);
                }
            }
        }

        public void Commit()
        {
            isChanged = false;
        }

        /// <summary>
        /// Maps a 0-based offset to a weekday counted from the current culture's first day,
        /// wrapping modulo 7. Example: with Monday (1) as the first day, offset 6 gives (1 + 6) % 7
        /// = 0, which is Sunday. If reading the culture fails, the offset is counted from Sunday
        /// instead.
        /// </summary>
        public static DayOfWeek CurrentCultureDayOfWeek(int dayOfweek)
        {
            try
            {
                return (DayOfWeek)(((int)System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + dayOfweek) % 7);
            }
            catch
            {
                return (DayOfWeek)(dayOfweek % 7);
            }
        }
    }
}
