/*
 * Builds the float legend layer for a plot area by passing the plot area view and all its legend
 * views straight to the _FloatLegendLayerView constructor, which keeps only the float-positioned
 * ones.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

internal class _FloatLegendLayerViewBuilder : GrapeCity.DataVisualization.Chart.ILegendLayerViewBuilder
{
    public GrapeCity.DataVisualization.Chart.ILegendLayerView _buildLegendLayerView(GrapeCity.DataVisualization.Chart.IPlotAreaView plotAreaView, List<GrapeCity.DataVisualization.Chart.ILegendView> legendViews)
    => new GrapeCity.DataVisualization.Chart._FloatLegendLayerView(plotAreaView, legendViews);
}
