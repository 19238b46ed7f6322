/*
 * Header or footer model exposing its title text.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHeaderFooterModel : IViewModel, IModel, IQueryInterface
    {
        string title { get; }
    }
}
