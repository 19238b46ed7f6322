/*
 * Hierarchical plot view for a sunburst chart. It gives its root point view and a point visibility
 * policy. It also walks the visual point views, optionally in reverse, carrying caller context.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISunburstPlotView : IHierarchicalPlotView, IPlotView, IView, IQueryInterface, IIdentityView,
         IViewModel, IModel, IWithLabelViewTraversal, IWithDataPointStyleOption, IWithSelectedStyleOption,
        IWithUnselectedStyleOption, IWithHoverStyleOption
    {
        ISunburstPointView _getRootSunburstPointView();

        IPointVisibilityPolicy _getPointVisibilityPolicy();

        void _traverseVisualPointView<TContext>(ITraverseCallbackWithContext<ISunburstPointView, TContext> callback, bool reverse, TContext context)
            where TContext : ITraverseContext;
    }
}
