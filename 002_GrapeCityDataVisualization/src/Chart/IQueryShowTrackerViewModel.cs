namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A view model that finds the view model whose tracker is shown at a point.
    /// </summary>
    public interface IQueryShowTrackerViewModel : IQueryShowViewModel<IShowTrackerViewModel>
    {
    }
}
