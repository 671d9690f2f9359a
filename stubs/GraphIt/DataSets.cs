// Stand-in for the GraphIt plotting library: the data sets a plot item draws.
// Written from Fence's callers (JournalTab plots a function and discrete traffic points).
using System;
using System.Collections.Generic;

namespace GraphIt.Plots.DataSets
{
    /// <summary>
    /// How the points of a discrete data set are joined.
    /// </summary>
    public enum InterpolationType
    {
        /// <summary>
        /// Neighbouring points are joined by straight segments, with no curve fitted through them.
        /// </summary>
        None
    }

    /// <summary>
    /// The values a plot item draws as one line.
    /// </summary>
    public abstract class PlotDataSet
    {
        /// <summary>
        /// The points of the line, in logical units and in the order they are joined, for a frame
        /// from xMin to xMax that is the given number of pixels wide.
        /// </summary>
        internal abstract IList<KeyValuePair<double, double>> GetPoints(double xMin, double xMax, int pixelWidth);
    }

    /// <summary>
    /// A function y = f(x), sampled once per pixel column over the visible frame.
    /// </summary>
    public class ContinousPlotDataSet : PlotDataSet
    {
        private readonly Func<double, double> function;

        public ContinousPlotDataSet(Func<double, double> function)
        {
            this.function = function;
        }

        internal override IList<KeyValuePair<double, double>> GetPoints(double xMin, double xMax, int pixelWidth)
        {
            int count = Math.Max(pixelWidth, 1) + 1;
            List<KeyValuePair<double, double>> points = new List<KeyValuePair<double, double>>(count);
            for (int i = 0; i < count; i++)
            {
                double x = xMin + (xMax - xMin) * i / (count - 1);
                points.Add(new KeyValuePair<double, double>(x, function(x)));
            }
            return points;
        }
    }

    /// <summary>
    /// Given points: xs[i] pairs with ys[i].
    /// </summary>
    public class DiscretePlotDataSet : PlotDataSet
    {
        private readonly List<KeyValuePair<double, double>> points = new List<KeyValuePair<double, double>>();

        public InterpolationType Interpolation { get; private set; }

        public DiscretePlotDataSet(IList<double> xs, IList<double> ys, InterpolationType interpolation)
        {
            for (int i = 0; i < xs.Count; i++)
            {
                points.Add(new KeyValuePair<double, double>(xs[i], ys[i]));
            }
            Interpolation = interpolation;
        }

        internal override IList<KeyValuePair<double, double>> GetPoints(double xMin, double xMax, int pixelWidth)
        {
            return points;
        }
    }
}
