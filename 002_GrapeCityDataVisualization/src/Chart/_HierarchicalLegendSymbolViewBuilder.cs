
/*
 * Builds legend symbols for hierarchical plots, returning a box symbol for the plot symbol
 * whatever plot definition is passed.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalLegendSymbolViewBuilder : _LegendSymbolViewBuilder
    {
        public _HierarchicalLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true) : base(showSymbols, useSymbolStyle)
        {
        }

        protected override ILegendSymbolView _buildPlotLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            return new _BoxLegendSymbolView(legendItemView, null, null);
        }
    }
}
