/*
 * Picks the grid spacing for a plot whose x values are read as TimeSpan ticks. When the whole
 * frame width is asked for, steps snap to whole days or whole hours; otherwise they snap to a
 * power of eight times 1, 2, 4 or 8.
 */
using System;
using GraphIt.Plots;

namespace Fence.Controls
{
	internal class TrafficPlotControl : ExplicitFunctionPlotControl
	{
        #region Protected methods

        protected override double GetGridStep(double intervalLength, int desiredStepsCount)
        {
            // Only exact equality with LogicalFrameWidth takes the time branch, and that branch
            // derives its step from logicalFrameXMax rather than intervalLength.
            if (intervalLength == LogicalFrameWidth)
            {
                long minimumStep = (long)logicalFrameXMax / desiredStepsCount;
                TimeSpan minimumStepSpan = new TimeSpan(minimumStep);
                TimeSpan logicalWidthSpan = new TimeSpan((long)logicalFrameXMax);

                if (logicalWidthSpan.TotalDays > 2.0)
                {
                    var approxStepDays = minimumStepSpan.TotalDays;
                    // Steps under a day become one day; e.g. 10 days over 4 steps is 2.5, which
                    // Math.Round takes to 2 days.
                    TimeSpan stepTimeSpan = new TimeSpan(approxStepDays < 1.0 ? 1 : (int)Math.Round(approxStepDays), 0, 0, 0);
                    return stepTimeSpan.Ticks;
                }
                else
                {
                    var approxHours = minimumStepSpan.TotalHours;
                    TimeSpan stepTimeSpan = new TimeSpan(approxHours < 1.0 ? 1 : (int)Math.Round(approxHours), 0, 0);
                    return stepTimeSpan.Ticks;
                }
            }

            double minStep = intervalLength / desiredStepsCount;
            // Largest power of eight not above minStep; e.g. minStep 20 gives comp 8.
            double comp = Math.Pow(8, Math.Floor(Math.Log(minStep, 8)));
            double diff = Math.Abs(minStep - comp);
            double result = comp;
            // Keeps the candidate nearest minStep, and strict comparison keeps the smaller on
            // ties; for 20 the candidates 8, 16, 32, 64 give 16.
            if (diff > Math.Abs(minStep - 2 * comp))
            {
                diff = Math.Abs(minStep - 2 * comp);
                result = 2 * comp;
            }
            if (diff > Math.Abs(minStep - 4 * comp))
            {
                diff = Math.Abs(minStep - 4 * comp);
                result = 4 * comp;
            }
            if (diff > Math.Abs(minStep - 8 * comp))
            {
                diff = Math.Abs(minStep - 8 * comp);
                result = 8 * comp;
            }
            return result;
        }

        #endregion
    }
}
