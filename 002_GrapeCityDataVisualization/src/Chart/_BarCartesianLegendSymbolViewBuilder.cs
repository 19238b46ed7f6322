/*
 * Builds the legend symbol shown for a bar plot, choosing one of two symbol view types from the
 * plot's configured axis mode.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BarCartesianLegendSymbolViewBuilder
        : _LegendSymbolViewBuilder
    {
        public _BarCartesianLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true)
            : base(showSymbols, useSymbolStyle)
        {
        }

        protected override ILegendSymbolView _buildPlotLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            // Any mode other than Cartesian gets the plain bar symbol, built with a null second
            // argument. Only Cartesian falls through to the XY variant.
            if (plotDefinition._plotConfigOption.axisMode != GrapeCity.DataVisualization.Options.AxisMode.Cartesian)
            {
                return new _CartesianBarLegendSymbolView(legendItemView, null);
            }

            return new _CartesianXyBarLegendSymbolView(legendItemView);
        }
    }
}
