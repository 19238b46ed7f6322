/*
 * Scatter legend symbol builder: it forwards its constructor flags to the base and builds each
 * plot-level symbol from the legend item alone.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ScatterCartesianLegendSymbolViewBuilder : _LegendSymbolViewBuilder
    {
        public _ScatterCartesianLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true) : base(showSymbols, useSymbolStyle) {
        }

        protected override ILegendSymbolView _buildPlotLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            // The plot definition is ignored, and null is passed as the second argument.
            return new _CartesianScatterLegendSymbolView(legendItemView, null);
        }
    }
}
