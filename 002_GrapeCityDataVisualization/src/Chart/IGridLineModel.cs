/*
 * Grid line model with an orientation and a major or minor flag.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGridLineModel : IViewModel, IModel, IQueryInterface
    {
        Orientation orientation { get; }
        bool isMajor { get; }
    }
}
