/*
 * Declares internal extensions of the rankflow plot and label view contracts, so internal code can
 * visit a plot's flow views and category title views with a callback and caller-supplied context,
 * and fetch the plot's title view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// Adds no members to ILabelView; it only gives rankflow label views their own internal type.
    /// </summary>
    internal interface IRankflowLabelViewInternal : ILabelView
    {
        
    }

    internal interface IRankflowPlotViewInternal : IRankflowPlotView
    {
        void _traverseRankflowFlowView<TContext>(ITraverseCallbackWithContext<IRankflowFlowView, TContext> callback, TContext context) where TContext : ITraverseContext;

        void _traverseRankflowCategoryTitleView<TContext>(ITraverseCallbackWithContext<IRankflowLabelView, TContext> callback, TContext context) where TContext : ITraverseContext;

        IRankflowLabelView _getRankflowTitleView();
    }

        #region IRankflowPlotView
        #endregion
}
