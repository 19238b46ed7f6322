/*
 * A rankflow flow: a line parallel series over IRankflowNodeView nodes that also joins the hover,
 * selection, conditional formatting and style option contracts. It exposes an integer rank, four
 * label views (head rank, title, left rank, right rank) and a traversal that hands its node views
 * to a callback with a caller context.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRankflowFlowView :
        ILineParalleSeriesView<IRankflowNodeView>,
        IView, IQueryInterface, IHoverView, ISelectingView,
        IIdentityView,
        ISupportConditionalFormattingRuleView,
        ISupportConditionalFormattingRuleActionPropertyAccessor,
        IWithDataPointStyleOption,
        IWithSelectedStyleOption,
        IWithUnselectedStyleOption
    {
        int _getRankValue();

        IRankflowLabelView _getFlowHeadRankView();
        IRankflowLabelView _getFlowTitleView();
        IRankflowLabelView _getFlowLeftRankView();
        IRankflowLabelView _getFlowRightRankView();


        void _traverseNodeView<TContext>(ITraverseCallbackWithContext<IRankflowNodeView, TContext> callback, TContext context)
            where TContext : ITraverseContext;
    }
}
