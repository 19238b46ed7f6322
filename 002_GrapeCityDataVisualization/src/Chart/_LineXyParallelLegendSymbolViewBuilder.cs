
/*
 * Builds the legend symbol for parallel line plots, taking the show-symbols flag from the plot's
 * own config rather than from the constructor, and pairing it with the parallel colour and
 * line-style builders.
 */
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
            // An unset symbols option counts as false, so symbols stay hidden by default.
            bool? showSymbols = plotDefinition._plotConfigOption.symbols;
            if (showSymbols == null)
            {
                showSymbols = false;
            }

            return new _CustomLineParallelLegendSymbolView(
                legendItemView,
                showSymbols.Value,
                _ParallelLegendSymbolColorBuilder._legendSymbolColorBuilder(),
                _ParallelLineLegendSymbolStyleBuilder._legendSymbolStyleBuilder());
        }
    }
}
