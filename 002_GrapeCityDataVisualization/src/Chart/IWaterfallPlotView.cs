/*
 * Plot view that gives access to its waterfall plot definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWaterfallPlotView : IPlotView
    {
        IWaterfallPlotDefinition _getWaterfallPlotDefinition();
    }
}
