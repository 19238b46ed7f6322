/*
 * Declares a queryable view model that finds the related show-tracker view model for a point given
 * as x and y.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryShowTrackerModel : IViewModel, IQueryInterface
    {
        IShowTrackerViewModel _queryRelatedShowTrackerModel(double x, double y);
    }
}
