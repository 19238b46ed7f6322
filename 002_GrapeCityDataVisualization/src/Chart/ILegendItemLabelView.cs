/*
 * The hoverable, hit-testable label of a legend item, laid out as a rectangle and reporting its
 * text overflow mode; a builder creates it for its legend item view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemLabelView : IView,
        IRectangleView,
        IHoverView,
        ILabelView,
        IRectangleViewMetrics,
        IRectangleLayoutView,
        IViewWithHitTest,
        IViewModel
    {
        TextOverflow _textOverflow();
    }

    public interface ILegendItemLabelViewBuilder
    {
        ILegendItemLabelView _buildLegendItemLabelView(ILegendItemView ownerView);
    }
}
