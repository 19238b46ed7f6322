/*
 * Declares a view that can report its clipping region.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IViewWithClipping : IView
    {
        IRegion _getClipping();
    }
}
