/*
 * A legend view model with a title and a numeric kind.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendModel :IViewModel
    {
        string title { get; }
        double kind { get; }
    }
}
