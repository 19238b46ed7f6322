/*
 * Gathers the rankflow plot's label views according to the data label option's scope, and shows
 * them above other content. The container does no layout or drawing of its own, because its
 * layout, content-layout and draw overrides are empty.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _RankflowLabelContainerView : _BaseDataLabelContainerView<IRankflowPlotView, IRankflowLabelDefinition, IRankflowLabelView>
    {
        public _RankflowLabelContainerView(IRankflowPlotView owner, IRankflowLabelDefinition definition) : base(owner, definition)
        {

        }

        public override OverlayDisplay _getOverlayDisplay()
        {
            return OverlayDisplay.top;
        }

        /// <summary>
        /// A null scope yields the single plot title view. "category" collects every category title
        /// view. Each "flow" scope collects one view per flow view: its title, head rank, left rank
        /// or right rank. An unrecognised scope returns an empty list. The traversals run with a
        /// null context.
        /// </summary>
        protected override List<IRankflowLabelView> _createLabelViews()
        {
            List<IRankflowLabelView> labelViews = new List<IRankflowLabelView>();

            var scope = _definition._getDataLabelOption().scope;

            if (scope == null)
            {
                labelViews.push(_owner._getRankflowTitleView());
            }
            else if (scope == "category")
            {
                _owner._traverseRankflowCategoryTitleView<ITraverseContext>((labelView, context) => { labelViews.push(labelView); }, null);
            }
            else if (scope == "flow")
            {
                _owner._traverseRankflowFlowView<ITraverseContext>((flowView, context) => { labelViews.push(flowView._getFlowTitleView()); }, null);
            }
            else if (scope == "flow-headRank")
            {
                _owner._traverseRankflowFlowView<ITraverseContext>((flowView, context) => { labelViews.push(flowView._getFlowHeadRankView()); }, null);
            }
            else if (scope == "flow-leftRank")
            {
                _owner._traverseRankflowFlowView<ITraverseContext>((flowView, context) => { labelViews.push(flowView._getFlowLeftRankView()); }, null);
            }
            else if (scope == "flow-rightRank")
            {
                _owner._traverseRankflowFlowView<ITraverseContext>((flowView, context) => { labelViews.push(flowView._getFlowRightRankView()); }, null);
            }

            return labelViews;
        }

        /// <summary>
        /// These empty overrides replace the base behaviour, so nothing is laid out or drawn at
        /// this container level.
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
