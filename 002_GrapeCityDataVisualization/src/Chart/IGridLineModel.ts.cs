/*
 * View model for one grid line, holding its orientation and whether it is major.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGridLineModel : IViewModel
    {
        Orientation orientation { get; }
        bool isMajor { get; }
    }
}
