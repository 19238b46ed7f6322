/*
 * Builds a legend layer view for a plot area from its legend views.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface  ILegendLayerViewBuilder
    {
        ILegendLayerView _buildLegendLayerView(IPlotAreaView plotAreaView, List<ILegendView> legendViews);
    }
}
