/*
 * Returns the related view model, of type T, for an x, y point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryShowViewModel<T> :
        IViewModel,
        IQueryInterface
    {
        T _queryRelatedViewModel(double x, double y);
    }
}
