/*
 * View model for a header or footer, exposing its title text.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHeaderFooterModel : IViewModel
    {
        string title { get; }
    }
}
