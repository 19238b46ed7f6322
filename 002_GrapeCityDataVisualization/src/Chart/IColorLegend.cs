/*
 * Gets a color iterator for a plot area view.
 */
namespace GrapeCity.DataVisualization.Chart
{

    public interface IColorLegend : IQueryInterface
    {
        IColorIterator _getColorIterator(IPlotAreaView plotAreaView);
    }
}
