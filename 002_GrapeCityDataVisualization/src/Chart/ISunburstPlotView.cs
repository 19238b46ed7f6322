/*
 * Hierarchical sunburst plot with a root point view, a point visibility policy, and traversal of
 * its visual point views in forward or reverse order.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISunburstPlotView: IHierarchicalPlotView
    {
        ISunburstPointView _getRootSunburstPointView();

        IPointVisibilityPolicy _getPointVisibilityPolicy();
        void _traverseVisualPointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback, bool reverse, TContext context) where TContext : class, ITraverseContext;
    }
}
