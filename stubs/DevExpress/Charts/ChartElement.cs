// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Charts), written for this
// project: the base of the parts of a diagram.
namespace DevExpress.Xpf.Charts
{
    /// <summary>
    /// A part of a diagram (a series, an axis or a piece of one); changing it redraws the
    /// diagram that holds it.
    /// </summary>
    public abstract class ChartElement
    {
        /// <summary>
        /// Gets or sets the diagram holding the part.
        /// </summary>
        internal XYDiagram2D Diagram { get; set; }

        /// <summary>
        /// Redraws the diagram holding the part.
        /// </summary>
        protected void Redraw()
        {
            this.Diagram?.Redraw();
        }
    }
}
