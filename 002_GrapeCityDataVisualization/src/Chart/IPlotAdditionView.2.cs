/*
 * View added to a plot view, with an overlay display setting, a layout step that takes a render
 * and a context, and useData.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotAdditionView:IView
    {
        IPlotView _getPlotView();

        OverlayDisplay _getOverlayDisplay();
        void _layout(IRender render, IRenderContext context);
        void useData();
    }
}
