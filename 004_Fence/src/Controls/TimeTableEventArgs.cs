using System;
using Fence.Engine.Entities;

namespace Fence.Controls
{
    /// <summary>
    /// Arguments of a time table change: the cells that one user action changed.
    /// </summary>
    public class TimeTableEventArgs : EventArgs
    {
        /// <summary>
        /// Changed cells.
        /// </summary>
        public TimeTableCellInfo[] Cells { get; private set; }

        public TimeTableEventArgs(TimeTableCellInfo[] cells)
        {
            Cells = cells;
        }
    }
}
