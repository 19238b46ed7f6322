/*
 * Declares a policy that turns a plot model and a nullable bar width option into a double.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarWidthOptionPolicy
    {
        double buildBarWidthOption(IPlotModel plotModel, double? barWidthOption);
    }
}
