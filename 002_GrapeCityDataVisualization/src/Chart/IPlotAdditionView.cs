/*
 * A view tied to a plot view and an overlay display, laid out through a render and a render
 * context, with a useData step.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotAdditionView : IView, IQueryInterface
    {
        IPlotView _getPlotView();
        OverlayDisplay _getOverlayDisplay();
        void _layout(IRender render, IRenderContext context);
        void useData();
    }
}
