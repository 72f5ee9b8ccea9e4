// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Charts), written for this
// project: an XY diagram drawn plainly (frame, grid lines with labels, axis titles, the series
// as lines and a legend).
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Charts
{
    /// <summary>
    /// A two-axis diagram showing its <see cref="Series"/> over the ranges of
    /// <see cref="ActualAxisX"/> and <see cref="ActualAxisY"/>.
    /// </summary>
    public class XYDiagram2D : FrameworkElement
    {
        /// <summary>
        /// Room left of the plot for the Y labels and title.
        /// </summary>
        private const double LeftRoom = 70;

        /// <summary>
        /// Room below the plot for the X labels and title.
        /// </summary>
        private const double BottomRoom = 45;

        /// <summary>
        /// Room above and right of the plot.
        /// </summary>
        private const double EdgeRoom = 12;

        /// <summary>
        /// Most grid lines drawn on one axis.
        /// </summary>
        private const int MaxGridLines = 100;

        /// <summary>
        /// Initializes a new instance of the <see cref="XYDiagram2D"/> class with no series.
        /// </summary>
        public XYDiagram2D()
        {
            this.Series = new SeriesCollection(this);
            this.ActualAxisX = new Axis2D(this);
            this.ActualAxisY = new Axis2D(this);
            this.ClipToBounds = true;
        }

        /// <summary>
        /// Gets the series.
        /// </summary>
        public SeriesCollection Series { get; }

        /// <summary>
        /// Gets the horizontal axis, of arguments.
        /// </summary>
        public Axis2D ActualAxisX { get; }

        /// <summary>
        /// Gets the vertical axis, of values.
        /// </summary>
        public Axis2D ActualAxisY { get; }

        /// <summary>
        /// Redraws the diagram unless a batch of series changes is open.
        /// </summary>
        internal void Redraw()
        {
            if (this.Series != null && this.Series.InitDepth == 0)
            {
                this.InvalidateVisual();
            }
        }

        /// <summary>
        /// Asks for all the room offered, or a moderate size where the room is unbounded.
        /// </summary>
        /// <param name="availableSize">The room offered.</param>
        /// <returns>The size wanted.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            return new Size(
                double.IsInfinity(availableSize.Width) ? 400 : availableSize.Width,
                double.IsInfinity(availableSize.Height) ? 250 : availableSize.Height);
        }

        /// <summary>
        /// Draws the diagram.
        /// </summary>
        /// <param name="drawingContext">The drawing context.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            Size size = this.RenderSize;
            drawingContext.DrawRectangle(Brushes.White, null, new Rect(size));
            Rect plot = new Rect(
                LeftRoom,
                EdgeRoom,
                Math.Max(0, size.Width - LeftRoom - EdgeRoom),
                Math.Max(0, size.Height - BottomRoom - EdgeRoom));
            if (plot.Width <= 0 || plot.Height <= 0)
            {
                return;
            }

            double xMin;
            double xMax;
            double yMin;
            double yMax;
            ReadRange(this.ActualAxisX, out xMin, out xMax);
            ReadRange(this.ActualAxisY, out yMin, out yMax);
            Func<Point, Point> toScreen = p => new Point(
                plot.Left + ((p.X - xMin) / (xMax - xMin) * plot.Width),
                plot.Bottom - ((p.Y - yMin) / (yMax - yMin) * plot.Height));

            this.DrawGrid(drawingContext, plot, this.ActualAxisX, xMin, xMax, true);
            this.DrawGrid(drawingContext, plot, this.ActualAxisY, yMin, yMax, false);
            drawingContext.DrawRectangle(null, new Pen(Brushes.Gray, 1), plot);

            drawingContext.PushClip(new RectangleGeometry(plot));
            foreach (Series series in this.Series)
            {
                series.Draw(drawingContext, toScreen);
            }

            this.DrawLegend(drawingContext, plot);
            drawingContext.Pop();

            this.DrawTitles(drawingContext, plot, size);
        }

        /// <summary>
        /// Reads the range of an axis as numbers, widened when empty.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="min">The smallest value.</param>
        /// <param name="max">The largest value.</param>
        private static void ReadRange(Axis2D axis, out double min, out double max)
        {
            min = Convert.ToDouble(axis.ActualWholeRange.ActualMinValue ?? 0d, CultureInfo.CurrentCulture);
            max = Convert.ToDouble(axis.ActualWholeRange.ActualMaxValue ?? 0d, CultureInfo.CurrentCulture);
            if (double.IsNaN(min) || double.IsInfinity(min) || double.IsNaN(max) || double.IsInfinity(max))
            {
                min = 0;
                max = 1;
            }
            else if (!(max > min))
            {
                max = min + Math.Max(1, Math.Abs(min));
            }
        }

        /// <summary>
        /// Formats a value with the label pattern of an axis.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="value">The value.</param>
        /// <returns>The label text.</returns>
        private static string FormatLabel(Axis2D axis, double value)
        {
            string pattern = axis.ActualLabel.TextPattern ?? "{V}";
            try
            {
                return string.Format(CultureInfo.CurrentCulture, pattern.Replace("{V", "{0"), value);
            }
            catch (FormatException)
            {
                return value.ToString(CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Draws the grid lines of an axis, each with its label.
        /// </summary>
        /// <param name="context">The drawing context.</param>
        /// <param name="plot">The plot area.</param>
        /// <param name="axis">The axis.</param>
        /// <param name="min">The smallest value shown.</param>
        /// <param name="max">The largest value shown.</param>
        /// <param name="horizontal">True for the X axis.</param>
        private void DrawGrid(DrawingContext context, Rect plot, Axis2D axis, double min, double max, bool horizontal)
        {
            double spacing = axis.NumericScaleOptions.GridSpacing;
            if (!(spacing > 0) || (max - min) / spacing > MaxGridLines)
            {
                spacing = max - min;
            }

            Pen gridPen = new Pen(Brushes.LightGray, 1);
            double first = Math.Ceiling((min / spacing) - 1e-9) * spacing;
            for (int line = 0; line <= MaxGridLines + 1; line++)
            {
                double value = first + (line * spacing);
                if (value > max + (spacing * 1e-9))
                {
                    break;
                }

                double fraction = (value - min) / (max - min);
                FormattedText label = this.Text(FormatLabel(axis, value), 11);
                if (horizontal)
                {
                    double x = plot.Left + (fraction * plot.Width);
                    context.DrawLine(gridPen, new Point(x, plot.Top), new Point(x, plot.Bottom));
                    context.DrawText(label, new Point(x - (label.Width / 2), plot.Bottom + 3));
                }
                else
                {
                    double y = plot.Bottom - (fraction * plot.Height);
                    context.DrawLine(gridPen, new Point(plot.Left, y), new Point(plot.Right, y));
                    context.DrawText(label, new Point(plot.Left - label.Width - 4, y - (label.Height / 2)));
                }
            }
        }

        /// <summary>
        /// Draws the axis titles: the X title under the labels, the Y title turned upright at the
        /// left edge.
        /// </summary>
        /// <param name="context">The drawing context.</param>
        /// <param name="plot">The plot area.</param>
        /// <param name="size">The diagram's size.</param>
        private void DrawTitles(DrawingContext context, Rect plot, Size size)
        {
            AxisTitle xTitle = this.ActualAxisX.Title;
            if (xTitle != null && xTitle.Content != null)
            {
                FormattedText text = this.Text(Convert.ToString(xTitle.Content, CultureInfo.CurrentCulture), xTitle.FontSize);
                context.DrawText(text, new Point(plot.Left + ((plot.Width - text.Width) / 2), size.Height - text.Height - 2));
            }

            AxisTitle yTitle = this.ActualAxisY.Title;
            if (yTitle != null && yTitle.Content != null)
            {
                FormattedText text = this.Text(Convert.ToString(yTitle.Content, CultureInfo.CurrentCulture), yTitle.FontSize);
                Point centre = new Point(2 + (text.Height / 2), plot.Top + (plot.Height / 2));
                context.PushTransform(new RotateTransform(-90, centre.X, centre.Y));
                context.DrawText(text, new Point(centre.X - (text.Width / 2), centre.Y - (text.Height / 2)));
                context.Pop();
            }
        }

        /// <summary>
        /// Draws the names of the series, each after a stroke of its colour, in the top right
        /// corner of the plot.
        /// </summary>
        /// <param name="context">The drawing context.</param>
        /// <param name="plot">The plot area.</param>
        private void DrawLegend(DrawingContext context, Rect plot)
        {
            double y = plot.Top + 4;
            foreach (Series series in this.Series)
            {
                if (string.IsNullOrEmpty(series.DisplayName))
                {
                    continue;
                }

                FormattedText text = this.Text(series.DisplayName, series.FontSize);
                double x = plot.Right - text.Width - 30;
                context.DrawLine(new Pen(series.Brush, 3), new Point(x, y + (text.Height / 2)), new Point(x + 20, y + (text.Height / 2)));
                context.DrawText(text, new Point(x + 24, y));
                y += text.Height + 2;
            }
        }

        /// <summary>
        /// Lays out a piece of text in black in the system font.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="fontSize">The font size.</param>
        /// <returns>The laid-out text.</returns>
        private FormattedText Text(string text, double fontSize)
        {
            return new FormattedText(
                text ?? string.Empty,
                CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                fontSize > 0 ? fontSize : 12,
                Brushes.Black,
                VisualTreeHelper.GetDpi(this).PixelsPerDip);
        }
    }
}
