/*
 * Builds the back legend layer as a fixed layer view over the plot area and the given legend
 * views, passing null for its four other arguments.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    internal class _BackLegendLayerViewBuilder : ILegendLayerViewBuilder
    {
        public ILegendLayerView _buildLegendLayerView(IPlotAreaView plotAreaView, List<ILegendView> legendViews)
        {
            return new _FixedLegendLayerView(plotAreaView, legendViews, null, null, null, null);
        }
    }
}
