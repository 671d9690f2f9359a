// Stand-in for the GraphIt plotting library: the shapes drawn on top of a plot.
// Written from Fence's callers (JournalTab adds labels while the plot prepares its diagram).
using System;
using System.Drawing;

namespace GraphIt.Diagrams
{
    /// <summary>
    /// Something drawn on top of a plot, after its grid, lines and label strips.
    /// </summary>
    public abstract class Shape
    {
        /// <param name="toDevice">Maps a logical frame position to a pixel of the control.</param>
        internal abstract void Draw(Graphics g, Func<double, double, PointF> toDevice);

        /// <summary>
        /// The rectangle of a block of the given size placed at the anchor as the alignment says:
        /// BottomLeft puts the block below the anchor and to its left, TopRight above and to its
        /// right, the centre values centre it on the anchor along that side.
        /// </summary>
        internal static RectangleF Place(PointF anchor, SizeF size, ContentAlignment alignment)
        {
            float x = anchor.X;
            float y = anchor.Y;

            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    x -= size.Width;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    x -= size.Width / 2;
                    break;
            }

            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    y -= size.Height;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    y -= size.Height / 2;
                    break;
            }

            return new RectangleF(x, y, size.Width, size.Height);
        }
    }
}

namespace GraphIt.Diagrams.Shapes
{
    /// <summary>
    /// A text placed at a point.
    /// </summary>
    public class Label : Shape
    {
        public GraphIt.Drawing.Point Position { get; set; }

        /// <summary>
        /// Rotation in degrees, counter-clockwise around the position.
        /// </summary>
        public double Angle { get; set; }

        public ContentAlignment Alignment { get; set; }

        public Font Font { get; set; }

        public Color Color { get; set; }

        public GraphIt.Drawing.Brush Background { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// True when Position is in logical frame units, false when it is in pixels of the control.
        /// </summary>
        public bool LogicalPosition { get; set; }

        /// <summary>
        /// Width in pixels beyond which the text wraps.
        /// </summary>
        public int MaxWidth { get; set; }

        public Label(GraphIt.Drawing.Point position, double angle, ContentAlignment alignment, Font font, Color color,
            GraphIt.Drawing.Brush background, string text, bool logicalPosition, int maxWidth)
        {
            Position = position;
            Angle = angle;
            Alignment = alignment;
            Font = font;
            Color = color;
            Background = background;
            Text = text;
            LogicalPosition = logicalPosition;
            MaxWidth = maxWidth;
        }

        internal override void Draw(Graphics g, Func<double, double, PointF> toDevice)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return;
            }

            PointF anchor = LogicalPosition
                ? toDevice(Position.X, Position.Y)
                : new PointF((float)Position.X, (float)Position.Y);

            SizeF size = g.MeasureString(Text, Font, MaxWidth);

            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            g.TranslateTransform(anchor.X, anchor.Y);
            g.RotateTransform(-(float)Angle);

            RectangleF rect = Place(PointF.Empty, size, Alignment);
            if (Background != null)
            {
                Background.Fill(g, rect);
            }

            using (SolidBrush brush = new SolidBrush(Color))
            {
                g.DrawString(Text, Font, brush, rect);
            }

            g.Restore(state);
        }
    }
}
