/*
 * Builds an _AreaRadialParallelLegendSymbolView for each plot legend item from the item view
 * alone, so the symbol keeps its defaults: showSymbol false and no color or style builder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaRadialParallelLegendSymbolViewBuilder : _LegendSymbolViewBuilder
    {
        public _AreaRadialParallelLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true) : base(showSymbols, useSymbolStyle)
        {
        }
        protected override ILegendSymbolView _buildPlotLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            return new _AreaRadialParallelLegendSymbolView(legendItemView);
        }
    }
}
