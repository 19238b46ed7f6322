/*
 * Cartesian plot definition for waterfalls that exposes its waterfall option and its total point
 * policy.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWaterfallPlotDefinition : ICartesianPlotDefinition
    {
        IWaterfallOption _getWaterfallOption();
        IWaterfallTotalPointPolicy _getTotalPointPolicy();
    }
}
