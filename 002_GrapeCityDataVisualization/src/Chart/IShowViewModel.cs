/*
 * View model that reports whether a point falls inside it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IShowViewModel : IViewModel, IModel, IQueryInterface
    {
        bool contains(IPoint point);
    }
}
