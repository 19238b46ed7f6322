/*
 * Hoverable rectangle view for a piece of text that can be measured and laid out, with a settable
 * external style.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextView : IRectangleView, IHoverView,
        IRectangleViewMetrics, IRectangleLayoutView
    {
        string text { get; }
        IStyle _externalStyle { get; set; }
        IRectangleViewMetricsResult _getMeasureInfo();
    }
}
