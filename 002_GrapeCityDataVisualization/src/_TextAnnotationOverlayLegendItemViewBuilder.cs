/*
 * Creates the legend symbol for a text annotation overlay item. When the item's data is an overlay
 * legend data model, its style builder is handed to a new _OverlayTextSymbol. Any other data
 * yields no symbol.
 */
using GrapeCity.DataVisualization.Chart;

internal class _TextAnnotationOverlayLegendItemViewBuilder : GrapeCity.DataVisualization.Chart.ILegendSymbolViewBuilder
{
    private GrapeCity.DataVisualization.Chart.IEqualityComparer<GrapeCity.DataVisualization.Options.IPlotConfigOption> _comparer;
    public GrapeCity.DataVisualization.Chart.IEqualityComparer<GrapeCity.DataVisualization.Options.IPlotConfigOption> _plotConfigOptionUsageEqualityComparer
    {
        get { return this._comparer; }
        private set { this._comparer = value; }
    }
    public _TextAnnotationOverlayLegendItemViewBuilder()
    {
        // The comparer stays null, since only the constructor sets it and the setter is private.
        _plotConfigOptionUsageEqualityComparer = null;
    }
    public GrapeCity.DataVisualization.Chart.ILegendSymbolView _buildLegendSymbolView(GrapeCity.DataVisualization.Chart.ILegendItemView itemView, GrapeCity.DataVisualization.Chart.IPlotDefinition plotDefinition)
    {
        if (itemView._data is GrapeCity.DataVisualization.Chart.IOverlayLegendItemDataModel)
        {
            var styleBuilder = (itemView._data as GrapeCity.DataVisualization.Chart.IOverlayLegendItemDataModel)._getLegendSymbolStyleBuilder();
            return new GrapeCity.DataVisualization.Chart._OverlayTextSymbol(itemView, styleBuilder);
        }
        // Null means this builder gives the item no legend symbol.
        return null;
    }
}
