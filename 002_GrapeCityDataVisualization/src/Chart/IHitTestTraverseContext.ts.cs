/*
 * Traverse context that carries a settable hit test result while views are traversed.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHitTestTraverseContext : ITraverseContext
    {
        IHitTestResult _hitTestResult { get; set; }
    }
}
