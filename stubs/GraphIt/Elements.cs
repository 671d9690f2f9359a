// Stand-in for the GraphIt plotting library: a plot item and the grid and label strips it draws.
// Written from Fence's callers (JournalTab sets these up for the traffic plot).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GraphIt.Diagrams;
using GraphIt.Plots.DataSets;
using GraphIt.Plots.Shapes;

namespace GraphIt.Plots.Elements
{
    /// <summary>
    /// One data set drawn as a line, with its own grid, label strips and extra shapes.
    /// </summary>
    public class ExplicitFunctionPlotItem
    {
        public PlotDataSet DataSet { get; set; }

        public PlotLineShape PlotLine { get; private set; }

        /// <summary>
        /// Horizontal lines at Y values; its axis line is y = 0.
        /// </summary>
        public GridElement HorizontalGrid { get; private set; }

        /// <summary>
        /// Vertical lines at X values; its axis line is x = 0.
        /// </summary>
        public GridElement VerticalGrid { get; private set; }

        /// <summary>
        /// Labels of the X values of the vertical grid lines, along the top or bottom of the frame.
        /// </summary>
        public HorizontalLabelStripElement HorizontalLabelStrip { get; private set; }

        /// <summary>
        /// Labels of the Y values of the horizontal grid lines, along the left or right of the frame.
        /// </summary>
        public VerticalLabelStripElement VerticalLabelStrip { get; private set; }

        /// <summary>
        /// Drawn last. The plot empties this list each time it prepares its diagram, before it
        /// raises DiagramShapesPrepared.
        /// </summary>
        public List<Shape> Shapes { get; private set; }

        public ExplicitFunctionPlotItem(PlotDataSet dataSet)
        {
            DataSet = dataSet;
            PlotLine = new PlotLineShape();
            HorizontalGrid = new GridElement();
            VerticalGrid = new GridElement();
            HorizontalLabelStrip = new HorizontalLabelStripElement();
            VerticalLabelStrip = new VerticalLabelStripElement();
            Shapes = new List<Shape>();
        }
    }

    /// <summary>
    /// Grid lines along one axis: basic lines every grid step, auxiliary lines half-way between
    /// them, and the axis line at zero in place of the basic line there.
    /// </summary>
    public class GridElement
    {
        public bool Visible { get; set; }

        /// <summary>
        /// How many steps the plot should aim for across the frame; the step itself comes from the
        /// plot's GetGridStep.
        /// </summary>
        public int DesiredLineDensity { get; set; }

        public Pen AxisLinePen { get; private set; }

        public Pen BasicLinePen { get; private set; }

        public Pen AuxLinePen { get; private set; }

        public GridElement()
        {
            Visible = true;
            DesiredLineDensity = 5;
            AxisLinePen = new Pen(Color.Black);
            BasicLinePen = new Pen(Color.Gray);
            AuxLinePen = new Pen(Color.Gainsboro);
        }
    }

    /// <summary>
    /// The value of one grid line and the text shown for it. Text starts as the value itself and
    /// may be replaced from DiagramShapesPrepared.
    /// </summary>
    public class GridLabel
    {
        public double Value { get; private set; }

        public string Text { get; set; }

        public GridLabel(double value)
        {
            Value = value;
            Text = value.ToString();
        }
    }

    public enum HorizontalLabelStripPosition
    {
        HlsBottom,
        HlsTop
    }

    public enum VerticalLabelStripPosition
    {
        VlsLeft,
        VlsRight
    }

    /// <summary>
    /// The labels of the grid lines along one side of the frame. Each label is placed at its grid
    /// line, Margin pixels outside that side of the frame, as Alignment says (see Shape.Place).
    /// </summary>
    public abstract class LabelStripElement
    {
        public bool Visible { get; set; }

        public Color Color { get; set; }

        public Font Font { get; set; }

        public ContentAlignment Alignment { get; set; }

        public int Margin { get; set; }

        /// <summary>
        /// Filled each time the plot prepares its diagram, one label per basic grid line in the frame.
        /// </summary>
        public List<GridLabel> Labels { get; private set; }

        protected LabelStripElement(ContentAlignment alignment)
        {
            Visible = true;
            Color = Color.Black;
            Font = Control.DefaultFont;
            Alignment = alignment;
            Labels = new List<GridLabel>();
        }
    }

    public class HorizontalLabelStripElement : LabelStripElement
    {
        public HorizontalLabelStripPosition Position { get; set; }

        public HorizontalLabelStripElement()
            : base(ContentAlignment.BottomCenter)
        {
        }
    }

    public class VerticalLabelStripElement : LabelStripElement
    {
        public VerticalLabelStripPosition Position { get; set; }

        public VerticalLabelStripElement()
            : base(ContentAlignment.MiddleLeft)
        {
        }
    }
}

namespace GraphIt.Plots.Shapes
{
    /// <summary>
    /// The line through the points of a plot item's data set.
    /// </summary>
    public class PlotLineShape
    {
        public Pen Pen { get; private set; }

        public PlotLineShape()
        {
            Pen = new Pen(Color.Black);
        }
    }
}
