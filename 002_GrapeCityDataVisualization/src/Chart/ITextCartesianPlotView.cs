/*
 * Cartesian plot view contract that also exposes its text group views, whether symbols are shown,
 * and a background rectangle.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextCartesianPlotView : ICartesianPlotView, IWithGroupViews<ITextCartesianGroupView>, IWithShowSymbol
    {
        IRectangle _getBackgroundRectangle();
    }
}
