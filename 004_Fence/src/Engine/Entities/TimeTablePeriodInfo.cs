/*
 * Describes a span of seconds on one weekday, together with that day's position in the culture's
 * week and an inclusive containment test.
 */
using System;

namespace Fence.Engine.Entities
{
	public class TimeTablePeriodInfo
	{
		private Int32 m_nStartSecond;
		private Int32 m_nSecondsLength;
		private DayOfWeek m_Day;
		private Int32 m_DayByOrder;

		public Int32 StartSecond
		{
			get { return this.m_nStartSecond;}
		}

		public Int32 EndSecond
		{
			get { return this.m_nStartSecond + this.m_nSecondsLength;}
		}

		public Int32 SecondsLength
		{
			get { return this.m_nSecondsLength; }

			set { this.m_nSecondsLength = value; }
		}

		public DayOfWeek Day
		{
			get { return this.m_Day; }
		}

		public virtual Int32 DayByOrder
		{
			get { return this.m_DayByOrder; }
		}

		public TimeTablePeriodInfo(Int32 StartSecond, Int32 SecondsLength, DayOfWeek Day)
		{
			this.m_nStartSecond = StartSecond;
			this.m_nSecondsLength = SecondsLength;
			this.m_Day = Day;
			// Counts days from the culture's first day until Day is reached. Example: with Monday
			// first and Day set to Sunday, the loop steps through 1,2,3,4,5,6,0 and gives
			// DayByOrder 6; if no day matches, the loop stops at 7.
			Int32 firstDayOfWeek = (Int32)TimeTableInfo.CurrentCultureDayOfWeek(0);
			this.m_DayByOrder = 0;
			while (this.m_DayByOrder < 7)
			{
				if (firstDayOfWeek == (Int32)Day)
					break;
				this.m_DayByOrder++;
                firstDayOfWeek = (firstDayOfWeek + 1)%7;
			}
		}

        /// <summary>
        /// True when the given range lies inside this period, with both edges included.
        /// </summary>
        public Boolean IsPeriodIncluded(Int32 StartSecond, Int32 EndSecond)
        {
            if ((this.m_nStartSecond <= StartSecond) && (this.EndSecond >= EndSecond))
                return true;
            else
                return false;
        }
	}
}
