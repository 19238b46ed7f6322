/*
 * Lets a type expose its plot area option through one getter.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IWithPlotAreaOption
    {
        IPlotAreaOption _getPlotAreaOption();
    }
}
