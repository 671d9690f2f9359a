// Stand-in for the GraphIt plotting library: the point and brush that Fence passes to its shapes.
// Written from Fence's callers (JournalTab).
using System.Drawing;

namespace GraphIt.Drawing
{
    /// <summary>
    /// A position, in pixels or in logical frame units as the shape that holds it says.
    /// </summary>
    public struct Point
    {
        public double X;
        public double Y;

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// A solid fill of one colour.
    /// </summary>
    public class Brush
    {
        public Color Color { get; set; }

        public Brush(Color color)
        {
            Color = color;
        }

        internal void Fill(Graphics g, RectangleF rect)
        {
            if (Color.A == 0)
            {
                return;
            }

            using (SolidBrush brush = new SolidBrush(Color))
            {
                g.FillRectangle(brush, rect);
            }
        }
    }
}
