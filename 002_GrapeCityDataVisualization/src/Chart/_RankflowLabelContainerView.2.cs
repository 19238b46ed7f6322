/*
 * Label container for rankflow plots that chooses which of the owner's subviews act as its labels,
 * based on the option's scope. With no scope it uses the plot's single title view, and "category"
 * collects every category title view. "head" gathers each flow's title view, "head-rank" each
 * flow's head rank view, "tail-rank" each flow's left rank view and "rank" each flow's right rank
 * view. Layout, content layout and drawing are empty overrides, so the container itself positions
 * and paints nothing.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Labels;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowLabelContainerView<TOwnerView, TOption, TDefinition> : _BaseDataLabelContainerView<TOwnerView, TOption, TDefinition, IRankflowLabelView> where
         TOwnerView : class, IRankflowPlotView
         where TOption : class, IDataLabelOption
         where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
    {
        public _RankflowLabelContainerView(TOwnerView owner, TDefinition definition) : base(owner, definition)
        {
        }

        /// <summary>
        /// Overlay handling is always bound, whatever the option says.
        /// </summary>
        public override OverlayDisplay _getOverlayDisplay()
        {
            return OverlayDisplay.bound;
        }

        protected override List<IRankflowLabelView> _createLabelViews()
        {
            var views = new List<IRankflowLabelView>();

            // Scope is matched by exact string comparison, and an unrecognised value leaves the
            // list empty.
            var scope = _getOption().scope;
            if (scope == null)
            {
                views.push(_owner._getRankflowTitleView());
            }
            else if (scope == "category")
            {
                // The traversal callbacks ignore their context, so null is passed in its place.
                _owner._traverseRankflowCategoryTitleView<ITraverseContext>((view, context) =>
                 {
                     views.push(view);
                 }, null);
            }
            else if (scope == "head")
            {
                _owner._traverseRankflowFlowView<ITraverseContext>((view, context) =>
                {
                    views.push(view._getFlowTitleView());
                }, null);
            }
            else if (scope == "head-rank")
            {
                _owner._traverseRankflowFlowView<ITraverseContext>((view, context) =>
                {
                    views.push(view._getFlowHeadRankView());
                }, null);
            }
            else if (scope == "tail-rank")
            {
                _owner._traverseRankflowFlowView<ITraverseContext>((view, context) =>
                 {
                     // The "tail-rank" scope takes the left rank view of each flow.
                     views.push(view._getFlowLeftRankView());
                 }, null);
            }
            else if (scope == "rank")
            {
                _owner._traverseRankflowFlowView<ITraverseContext>((view, context) =>
                {
                    // The plain "rank" scope takes the right rank view of each flow.
                    views.push(view._getFlowRightRankView());
                }, null);
            }

            return views;
        }

        /// <summary>
        /// This override does not call the base layout, so no base layout logic runs for this
        /// container.
        /// </summary>
        public override void _layout(IRender render, IRenderContext context)
        {
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
        }
    }
}
