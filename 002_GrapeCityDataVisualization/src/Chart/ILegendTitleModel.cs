/*
 * A view model that exposes a legend's title text.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendTitleModel : IViewModel
    {
        string title { get; }
    }
}
