/*
 * Plugs cartesian legends into the default legend-building flow by overriding only the
 * itemized-legend step to create a cartesian itemized legend view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianLegendViewBuilder : _DefaultLegendViewBuilder
    {
        protected override ILegendView _createItemizedLegendView(IPlotAreaView plotAreaView, IItemizedLegendDataModel legendModel)
        {
            return new _CartesianItemizedLegendView(plotAreaView, legendModel);
        }
    }
}
