/*
 * Result of a hit test: the point, the view model that was hit and extra data.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHitTestResult
    {
        IPoint point { get; }
        IViewModel model { get; }
        object addition { get; }
    }
}
