/*
 * Builds legend symbols for stock plots: the constructor passes both flags to the base builder,
 * and the plot symbol is a _StockLegendSymbolView for the given legend item, whatever the plot
 * definition is.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _StockLegendSymbolViewBuilder : _LegendSymbolViewBuilder
	{
		
		public _StockLegendSymbolViewBuilder(bool showSymbols = false,  bool useSymbolStyle = true) : base(showSymbols, useSymbolStyle)
		{
		}

		protected override ILegendSymbolView _buildPlotLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
		{
			return new _StockLegendSymbolView(legendItemView);
		}
	}
}
