/*
 * Builds legend symbol views for parallel line plots by pairing each plot legend item with the
 * dynamic-size line symbol view, the parallel color builder and the parallel line style builder.
 */
using System.Security.Cryptography;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineXyParallelLegendSymbolViewBuilder : _LegendSymbolViewBuilder
    {
        public _LineXyParallelLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true)
            : base(showSymbols, useSymbolStyle)
        {
        }

        protected override ILegendSymbolView _buildPlotLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            bool? showLegendItemSymbol = plotDefinition._plotConfigOption.symbols;
            // A null symbols option turns into false, so the symbol flag passed to the view is
            // never null.
            if (!showLegendItemSymbol.HasValue)
            {
                showLegendItemSymbol = false;
            }
            return new _LineLegendSymbolViewWithDynamicSymbolSize(legendItemView, showLegendItemSymbol.Value, _ParallelLegendSymbolColorBuilder._legendSymbolColorBuilder(), _ParallelLineLegendSymbolStyleBuilder._legendSymbolStyleBuilder());
        }
    }
}
