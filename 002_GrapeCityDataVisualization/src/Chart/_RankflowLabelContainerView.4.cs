/*
 * Collects the rankflow label views that a data label option targets and shows them in front of
 * the plot. The option's scope string selects which views are gathered from the owning rankflow
 * plot: its title, every category title, or one view per flow (title, head rank, left rank or
 * right rank). Its own layout and draw steps are empty, so this container does no layout or
 * drawing itself.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

	public class _RankflowLabelContainerView<TOwnerView, TOption, TDefinition> : _BaseDataLabelContainerView<TOwnerView, TOption, TDefinition, IRankflowLabelView>
		where TOwnerView : class, IRankflowPlotView
		where TOption : class, IDataLabelOption
		where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
	{
		public _RankflowLabelContainerView(TOwnerView owner, TDefinition definition) : base(owner, definition) { }

		public override OverlayDisplay _getOverlayDisplay()
		{
			return OverlayDisplay.Front;
		}

		protected override List<IRankflowLabelView> _createLabelViews()
		{
			var scope = this._getOption().scope;

			var labelViews = new List<IRankflowLabelView>();

			// Scopes are matched exactly; an unknown or null scope leaves the list empty.
			if (scope == "title")
			{
				labelViews.push(this._owner._getRankflowTitleView());
			}
			else if (scope == "flow-category-title")
			{
				this._owner._traverseRankflowCategoryTitleView<ITraverseContext>((labelView, _) =>
				{
					labelViews.push(labelView);
				}, null);
			}
			else if (scope == "flow-title")
			{
				this._owner._traverseRankflowFlowView<ITraverseContext>((flow, _) =>
				{
					labelViews.push(flow._getFlowTitleView());
				}, null);
			}
			else if (scope == "flow-node-head")
			{
				this._owner._traverseRankflowFlowView<ITraverseContext>((flow, _) =>
				{
					labelViews.push(flow._getFlowHeadRankView());
				}, null);
			}
			else if (scope == "flow-node-foot")
			{
				// The "flow-node-foot" scope takes each flow's left rank view, and
				// "flow-node-other" takes its right rank view.
				this._owner._traverseRankflowFlowView<ITraverseContext>((flow, _) =>
				{
					labelViews.push(flow._getFlowLeftRankView());
				}, null);
			}
			else if (scope == "flow-node-other")
			{
				this._owner._traverseRankflowFlowView<ITraverseContext>((flow, _) =>
				{
					labelViews.push(flow._getFlowRightRankView());
				}, null);
			}

			return labelViews;
		}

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
