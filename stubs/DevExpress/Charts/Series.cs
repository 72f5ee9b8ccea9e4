// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Charts), written for this
// project: the series of an XY diagram, read from a list of data items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Charts
{
    /// <summary>
    /// How the arguments of a series are scaled.
    /// </summary>
    public enum ScaleType
    {
        /// <summary>Arguments are numbers.</summary>
        Numerical,
    }

    /// <summary>
    /// A series: points read from the items of <see cref="DataSource"/>, the argument from the
    /// property <see cref="ArgumentDataMember"/> and the value from <see cref="ValueDataMember"/>.
    /// Changes to the items show when the chart's data is updated.
    /// </summary>
    public abstract class Series : ChartElement
    {
        /// <summary>
        /// The name shown in the legend.
        /// </summary>
        private string displayName;

        /// <summary>
        /// Gets or sets the name shown in the legend.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }

            set
            {
                this.displayName = value;
                this.Redraw();
            }
        }

        /// <summary>
        /// Gets or sets the data items, an enumerable.
        /// </summary>
        public object DataSource { get; set; }

        /// <summary>
        /// Gets or sets the name of the item property holding the argument.
        /// </summary>
        public string ArgumentDataMember { get; set; }

        /// <summary>
        /// Gets or sets the name of the item property holding the value.
        /// </summary>
        public string ValueDataMember { get; set; }

        /// <summary>
        /// Gets or sets how the arguments are scaled.
        /// </summary>
        public ScaleType ArgumentScaleType { get; set; }

        /// <summary>
        /// Gets or sets the colour of the series.
        /// </summary>
        public SolidColorBrush Brush { get; set; } = Brushes.SteelBlue;

        /// <summary>
        /// Gets or sets the font size of the series' name in the legend.
        /// </summary>
        public double FontSize { get; set; } = 12;

        /// <summary>
        /// Reads the points from the data items; items whose argument or value is missing or not
        /// a number are left out.
        /// </summary>
        /// <returns>The points, argument as X and value as Y.</returns>
        internal List<Point> GetPoints()
        {
            List<Point> points = new List<Point>();
            IEnumerable items = this.DataSource as IEnumerable;
            if (items == null)
            {
                return points;
            }

            foreach (object item in items)
            {
                double argument;
                double value;
                if (TryNumber(MemberReader.Read(item, this.ArgumentDataMember), out argument)
                    && TryNumber(MemberReader.Read(item, this.ValueDataMember), out value))
                {
                    points.Add(new Point(argument, value));
                }
            }

            return points;
        }

        /// <summary>
        /// Draws the series.
        /// </summary>
        /// <param name="context">The drawing context.</param>
        /// <param name="toScreen">Maps a point to the diagram's coordinates.</param>
        internal abstract void Draw(DrawingContext context, Func<Point, Point> toScreen);

        /// <summary>
        /// Reads a number.
        /// </summary>
        /// <param name="raw">The raw value.</param>
        /// <param name="number">The number read.</param>
        /// <returns>True when the value is a finite number.</returns>
        private static bool TryNumber(object raw, out double number)
        {
            number = 0;
            if (raw == null)
            {
                return false;
            }

            try
            {
                number = Convert.ToDouble(raw, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }

            return !double.IsNaN(number) && !double.IsInfinity(number);
        }
    }

    /// <summary>
    /// A series drawn as a line through its points, with optional markers.
    /// </summary>
    public class LineSeries2D : Series
    {
        /// <summary>
        /// Gets or sets whether a marker is drawn at each point.
        /// </summary>
        public bool MarkerVisible { get; set; }

        /// <summary>
        /// Gets or sets the marker shape.
        /// </summary>
        public Marker2DModel MarkerModel { get; set; }

        /// <summary>
        /// Gets or sets the marker size, in pixels.
        /// </summary>
        public int MarkerSize { get; set; } = 6;

        /// <summary>
        /// Gets or sets the line style.
        /// </summary>
        public LineStyle LineStyle { get; set; } = new LineStyle();

        /// <summary>
        /// Draws the line and the markers.
        /// </summary>
        /// <param name="context">The drawing context.</param>
        /// <param name="toScreen">Maps a point to the diagram's coordinates.</param>
        internal override void Draw(DrawingContext context, Func<Point, Point> toScreen)
        {
            List<Point> points = this.GetPoints();
            Pen pen = new Pen(this.Brush, this.LineStyle == null ? 1 : this.LineStyle.Thickness);
            for (int i = 1; i < points.Count; i++)
            {
                context.DrawLine(pen, toScreen(points[i - 1]), toScreen(points[i]));
            }

            if (this.MarkerVisible || points.Count == 1)
            {
                double radius = this.MarkerSize / 2.0;
                foreach (Point point in points)
                {
                    context.DrawEllipse(this.Brush, null, toScreen(point), radius, radius);
                }
            }
        }
    }

    /// <summary>
    /// The style of a series line.
    /// </summary>
    public class LineStyle
    {
        /// <summary>
        /// Gets or sets the line thickness, in pixels.
        /// </summary>
        public int Thickness { get; set; } = 1;
    }

    /// <summary>
    /// A marker shape.
    /// </summary>
    public abstract class Marker2DModel
    {
    }

    /// <summary>
    /// A round marker; the stand-in draws every marker round.
    /// </summary>
    public class CircleMarker2DModel : Marker2DModel
    {
    }

    /// <summary>
    /// The series of a diagram. Between <see cref="BeginInit"/> and <see cref="EndInit"/> changes
    /// do not redraw the diagram; <see cref="EndInit"/> redraws it.
    /// </summary>
    public class SeriesCollection : ObservableCollection<Series>
    {
        /// <summary>
        /// The diagram holding the series.
        /// </summary>
        private readonly XYDiagram2D diagram;

        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesCollection"/> class.
        /// </summary>
        /// <param name="diagram">The diagram holding the series.</param>
        internal SeriesCollection(XYDiagram2D diagram)
        {
            this.diagram = diagram;
        }

        /// <summary>
        /// Gets the depth of unfinished <see cref="BeginInit"/> calls.
        /// </summary>
        internal int InitDepth { get; private set; }

        /// <summary>
        /// Starts a batch of changes.
        /// </summary>
        public void BeginInit()
        {
            this.InitDepth++;
        }

        /// <summary>
        /// Ends a batch of changes and redraws the diagram when the last batch ends.
        /// </summary>
        public void EndInit()
        {
            if (this.InitDepth > 0)
            {
                this.InitDepth--;
            }

            this.diagram.Redraw();
        }

        /// <summary>
        /// Attaches new series to the diagram and redraws it.
        /// </summary>
        /// <param name="e">The change.</param>
        protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            foreach (Series series in this)
            {
                series.Diagram = this.diagram;
            }

            base.OnCollectionChanged(e);
            this.diagram.Redraw();
        }
    }
}
