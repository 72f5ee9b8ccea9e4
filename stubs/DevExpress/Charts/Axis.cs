// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Charts), written for this
// project: an axis of an XY diagram and its title, range, grid spacing and label pattern.
namespace DevExpress.Xpf.Charts
{
    /// <summary>
    /// An axis: its title, the range it shows, the spacing of its grid lines and the pattern
    /// of its labels.
    /// </summary>
    public class Axis2D : ChartElement
    {
        /// <summary>
        /// The title.
        /// </summary>
        private AxisTitle title;

        /// <summary>
        /// Initializes a new instance of the <see cref="Axis2D"/> class.
        /// </summary>
        /// <param name="diagram">The diagram holding the axis.</param>
        internal Axis2D(XYDiagram2D diagram)
        {
            this.Diagram = diagram;
            this.Title = new AxisTitle();
            this.ActualWholeRange = new Range { Diagram = diagram };
            this.NumericScaleOptions = new ManualNumericScaleOptions { Diagram = diagram };
            this.ActualLabel = new AxisLabel { Diagram = diagram };
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public AxisTitle Title
        {
            get
            {
                return this.title;
            }

            set
            {
                this.title = value;
                if (value != null)
                {
                    value.Diagram = this.Diagram;
                }

                this.Redraw();
            }
        }

        /// <summary>
        /// Gets the range the axis shows.
        /// </summary>
        public Range ActualWholeRange { get; }

        /// <summary>
        /// Gets the grid spacing options.
        /// </summary>
        public ContinuousNumericScaleOptions NumericScaleOptions { get; }

        /// <summary>
        /// Gets the label options.
        /// </summary>
        public AxisLabel ActualLabel { get; }
    }

    /// <summary>
    /// The title of an axis.
    /// </summary>
    public class AxisTitle : ChartElement
    {
        /// <summary>
        /// The text shown.
        /// </summary>
        private object content;

        /// <summary>
        /// The font size.
        /// </summary>
        private double fontSize = 12;

        /// <summary>
        /// Gets or sets the text shown.
        /// </summary>
        public object Content
        {
            get
            {
                return this.content;
            }

            set
            {
                this.content = value;
                this.Redraw();
            }
        }

        /// <summary>
        /// Gets or sets the font size.
        /// </summary>
        public double FontSize
        {
            get
            {
                return this.fontSize;
            }

            set
            {
                this.fontSize = value;
                this.Redraw();
            }
        }
    }

    /// <summary>
    /// The range of values an axis shows.
    /// </summary>
    public class Range : ChartElement
    {
        /// <summary>
        /// Gets the smallest value shown.
        /// </summary>
        public object ActualMinValue { get; private set; } = 0d;

        /// <summary>
        /// Gets the largest value shown.
        /// </summary>
        public object ActualMaxValue { get; private set; } = 10d;

        /// <summary>
        /// Sets the smallest and largest value shown.
        /// </summary>
        /// <param name="minValue">The smallest value, a number.</param>
        /// <param name="maxValue">The largest value, a number.</param>
        public void SetMinMaxValues(object minValue, object maxValue)
        {
            this.ActualMinValue = minValue;
            this.ActualMaxValue = maxValue;
            this.Redraw();
        }
    }

    /// <summary>
    /// The spacing of the grid lines of a numeric axis.
    /// </summary>
    public abstract class ContinuousNumericScaleOptions : ChartElement
    {
        /// <summary>
        /// The spacing.
        /// </summary>
        private double gridSpacing = 1;

        /// <summary>
        /// Gets or sets the distance between grid lines, in axis units.
        /// </summary>
        public double GridSpacing
        {
            get
            {
                return this.gridSpacing;
            }

            set
            {
                this.gridSpacing = value;
                this.Redraw();
            }
        }
    }

    /// <summary>
    /// Grid spacing set by hand; the axes of the stand-in use it.
    /// </summary>
    public class ManualNumericScaleOptions : ContinuousNumericScaleOptions
    {
    }

    /// <summary>
    /// The labels of an axis.
    /// </summary>
    public class AxisLabel : ChartElement
    {
        /// <summary>
        /// The pattern.
        /// </summary>
        private string textPattern = "{V}";

        /// <summary>
        /// Gets or sets the label pattern: "{V}" stands for the value, "{V:n2}" for the value
        /// with two decimals.
        /// </summary>
        public string TextPattern
        {
            get
            {
                return this.textPattern;
            }

            set
            {
                this.textPattern = value;
                this.Redraw();
            }
        }
    }
}
