/*
 * View of a whole Sankey plot, extended by both the XY and radial variants. It gives access to its
 * definition, its visual views and its node and flow views.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyPlotView : IPlotView, IView, IQueryInterface, IIdentityView, IViewModel, IModel,
        IWithLabelViewTraversal, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption,
        IWithHoverStyleOption
    {
        List<IView> _visualViews { get; }
        ISankeyPlotDefinition _getSankeyPlotDefinition();
        /// <summary>
        /// Generic over TContext so that callers can pass their own state through the callback
        /// instead of capturing it. TContext must implement ITraverseContext.
        /// </summary>
        void _traverseNodeView<TContext>(ITraverseCallbackWithContext<ISankeyNodeView, TContext> callback, TContext context)
            where TContext : ITraverseContext;
        void _traverseFlowView<TContext>(ITraverseCallbackWithContext<ISankeyFlowView, TContext> callback, TContext context)
            where TContext : ITraverseContext;
    }
}
