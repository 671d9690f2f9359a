/*
 * One cell of a weekly timetable: slot Number of length Seconds, covering StartSecond to
 * EndSecond, with a three-state selection and a weekday. DayByOrder gives the weekday's position
 * counted from the day that TimeTableInfo.CurrentCultureDayOfWeek(0) returns. The constructors
 * chain, and each adds one field to the previous one.
 */
using System;

namespace Fence.Engine.Entities
{
    public class TimeTableCellInfo
    {
        private int m_nNumber;
        private int m_nSeconds;
        private Nullable<bool> m_bSelected;
        private DayOfWeek m_Day;
        private int m_DayByOrder;

        public virtual int Number { get { return m_nNumber; } }
        public virtual int Seconds { get { return m_nSeconds; } }
        /// <summary>
        /// Number 3 with Seconds 1800 gives 5400, and EndSecond 7200; with the default Seconds of 0
        /// both are 0.
        /// </summary>
        public virtual int StartSecond { get { return m_nNumber * m_nSeconds; } }
        public virtual int EndSecond { get { return StartSecond + m_nSeconds; } }
        public virtual Nullable<bool> Selected { get { return m_bSelected; } set { m_bSelected = value; } }
        public virtual DayOfWeek Day { get { return m_Day; } }
        public virtual int DayByOrder { get { return m_DayByOrder; } }

        public TimeTableCellInfo(int Number)
        {
            m_nNumber = Number;
            // Defaults: not selected, zero length, Monday, position 0.
            m_bSelected = false;
            m_nSeconds = 0;
            m_Day = DayOfWeek.Monday;
            m_DayByOrder = 0;
        }

        public TimeTableCellInfo(int Number, Nullable<bool> Selected)
            : this(Number)
        {
            m_bSelected = Selected;
        }

        public TimeTableCellInfo(int Number, Nullable<bool> Selected, int Seconds)
            : this(Number, Selected)
        {
            m_nSeconds = Seconds;
        }

        public TimeTableCellInfo(int Number, Nullable<bool> Selected, int Seconds, DayOfWeek Day)
            : this(Number, Selected, Seconds)
        {
            m_Day = Day;
            // Counts forward modulo 7 from that starting day until Day is reached: from Monday (1)
            // to Sunday (0) takes six steps, giving DayByOrder 6.
            int DoW = (int)TimeTableInfo.CurrentCultureDayOfWeek(0);
            m_DayByOrder = 0;
            // The bound stops the loop at 7 if the starting value never reaches Day.
            while (m_DayByOrder < 7)
            {
                if (DoW == (int)Day) break;
                m_DayByOrder++;
                DoW = (DoW + 1) % 7;
            }
        }

        public virtual bool IsPeriodIncluded(int StartSecond, int EndSecond)
        {
            // Both ends are inclusive: a cell covering 5400 to 7200 includes 6000 to 7200, but not
            // 5000 to 6000.
            return this.StartSecond <= StartSecond && this.EndSecond >= EndSecond;
        }
    }
}
