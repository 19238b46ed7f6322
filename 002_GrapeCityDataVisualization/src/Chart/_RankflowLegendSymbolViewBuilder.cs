/*
 * Legend symbol builder for rankflow that keeps the base flags but draws every plot legend symbol
 * as a cartesian bar symbol with the default style, ignoring the plot definition passed in.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowLegendSymbolViewBuilder : _LegendSymbolViewBuilder
    {
        public _RankflowLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true)
            : base(showSymbols, useSymbolStyle)
        {
        }

        protected override ILegendSymbolView _buildPlotLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            return new _CartesianBarLegendSymbolView(legendItemView, _DefaultLegendSymbolStyleBuilder._defaultLegendSymbolStyleBuilder());
        }
    }
}
