/*
 * Builds the floating legend layer by passing the plot area and every legend view to
 * _FloatLegendLayerView, which filters out the non-floating ones itself.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _FloatLegendLayerViewBuilder : ILegendLayerViewBuilder
    {
        public ILegendLayerView _buildLegendLayerView(IPlotAreaView plotAreaView, List<ILegendView> legendViews)
        {
            return new _FloatLegendLayerView(plotAreaView, legendViews);
        }
    }
}
