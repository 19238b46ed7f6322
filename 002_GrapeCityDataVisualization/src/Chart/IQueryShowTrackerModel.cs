/*
 * View model that finds the tracker model related to the point at x and y.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryShowTrackerModel : IViewModel, IQueryInterface
    {
        IShowTrackerViewModel _queryRelatedShowTrackerModel(double x, double y);
    }
}
