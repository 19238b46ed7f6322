/*
 * Applies a legend data model to a plot area view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendAdopter
    {
        void _apply(IPlotAreaView plotAreaView, ILegendDataModel legend);
    }
}
