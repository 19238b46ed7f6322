/*
 * Sankey plot view that returns its plot definition, holds a list of visual model views, and
 * supports label view traversal. Node views and flow views are visited separately, each by a
 * callback together with a context object that must be a class implementing ITraverseContext.
 */
using GrapeCity.DataVisualization.Geometric;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyPlotView : IPlotView, IWithLabelViewTraversal
    {
        List<IModelView> _visualViews { get; }

        ISankeyPlotDefinition _getSankeyPlotDefinition();

        void _traverseNodeView<TContext>(ITraverseCallbackWithContext<ISankeyNodeView, TContext> callback, TContext context) where TContext : class, ITraverseContext;

        void _traverseFlowView<TContext>(ITraverseCallbackWithContext<ISankeyFlowView, TContext> callback, TContext context) where TContext : class, ITraverseContext;
    }
}
