/*
 * Builds the back legend layer as a _FixedLegendLayerView with all four side builders null, so
 * each side gets a _FixedLegendListViewBuilder for its own position.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _BuildInLegendLayerView2LayerViewBuilder : ILegendLayerViewBuilder
    {
        public ILegendLayerView _buildLegendLayerView(IPlotAreaView plotAreaView, List<ILegendView> legendViews)
        {
            return new _FixedLegendLayerView(plotAreaView, legendViews, null, null, null, null);
        }
    }
}
