// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Charts), written for this
// project: a chart is a control showing one XY diagram.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevExpress.Xpf.Charts
{
    /// <summary>
    /// How an exported chart is sized. The stand-in exports at the chart's own size.
    /// </summary>
    public enum PrintSizeMode
    {
        /// <summary>Keep the chart's proportions.</summary>
        ProportionalZoom,
    }

    /// <summary>
    /// A chart: shows its <see cref="Diagram"/>.
    /// </summary>
    [ContentProperty(nameof(Diagram))]
    public class ChartControl : ContentControl
    {
        /// <summary>
        /// Identifies the <see cref="Diagram"/> property.
        /// </summary>
        public static readonly DependencyProperty DiagramProperty = DependencyProperty.Register(
            nameof(Diagram),
            typeof(XYDiagram2D),
            typeof(ChartControl),
            new PropertyMetadata(null, OnDiagramChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartControl"/> class with an empty
        /// diagram.
        /// </summary>
        public ChartControl()
        {
            this.Diagram = new XYDiagram2D();
        }

        /// <summary>
        /// Gets or sets the diagram shown.
        /// </summary>
        public XYDiagram2D Diagram
        {
            get { return (XYDiagram2D)this.GetValue(DiagramProperty); }
            set { this.SetValue(DiagramProperty, value); }
        }

        /// <summary>
        /// Redraws the diagram from the current contents of its series' data sources.
        /// </summary>
        public void UpdateData()
        {
            this.Diagram?.InvalidateVisual();
        }

        /// <summary>
        /// Writes the chart as shown into <paramref name="stream"/> as a PNG image and moves the
        /// stream back to its start, so that the image can be read from it at once.
        /// </summary>
        /// <param name="stream">The stream written.</param>
        /// <param name="mode">How the image is sized; the chart's own size is used.</param>
        public void ExportToImage(Stream stream, PrintSizeMode mode)
        {
            int width = Math.Max(1, (int)Math.Ceiling(this.ActualWidth));
            int height = Math.Max(1, (int)Math.Ceiling(this.ActualHeight));
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                context.DrawRectangle(Brushes.White, null, new Rect(0, 0, width, height));
                context.DrawRectangle(new VisualBrush(this), null, new Rect(0, 0, width, height));
            }

            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
        }

        /// <summary>
        /// Shows the new diagram.
        /// </summary>
        /// <param name="d">The chart.</param>
        /// <param name="e">The event data.</param>
        private static void OnDiagramChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ChartControl)d).Content = e.NewValue;
        }
    }
}
