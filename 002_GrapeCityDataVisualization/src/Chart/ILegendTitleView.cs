/*
 * The hit-testable title of a legend, laid out as a rectangle and reporting its text overflow
 * mode.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendTitleView : IView,
        IRectangleView,
        IRectangleViewMetrics,
        IRectangleLayoutView,
        ILabelView,
        IViewWithHitTest
    {
        TextOverflow _textOverflow();
    }
}
