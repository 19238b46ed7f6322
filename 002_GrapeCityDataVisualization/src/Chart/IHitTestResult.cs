/*
 * Pairs the tested point with the model that was hit and an optional extra object; traversal
 * contexts carry one such result as settable state.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHitTestResult
    {
        IPoint point { get; }
        IViewModel model { get; }
        object? addition { get; }
    }

    public interface IHitTestTraverseContext : ITraverseContext
    {
        IHitTestResult _hitTestResult { get; set; }
    }
}
