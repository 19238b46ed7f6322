/*
 * Supplies legend symbols for the line radial parallel plot and forwards both flags to the base
 * builder.
 */
namespace GrapeCity.DataVisualization.Chart
{

    public class _LineRadialParallelLegendSymbolViewBuilder : _LegendSymbolViewBuilder
    {
        public _LineRadialParallelLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true) : base(showSymbols, useSymbolStyle)
        {
        }

        protected override ILegendSymbolView _buildPlotLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
             // The plot definition is ignored, so the symbol view depends only on the legend item.
             return new _LineRadialParallelLegendSymbolView(legendItemView);
        }
    }
}
