/*
 * Decides, for every label of an axis, whether it is hidden as overlapped, testing it against kept
 * labels of the same axis, the plot area, legend content, legend labels, the header and the
 * footer. The traversal sets each label's flag in turn, so a label is compared only with labels
 * already resolved as not overlapped.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
	public class _AxisLabelViewHideAllOverlapPolicy : _BaseAxisLabelViewOverlapPolicy
	{
		public override void _applyOverlap(IWithLabelViewTraversal traversal)
		{
			if (!(traversal is IAxisView))
				throw new AssertError(ErrorCode.Error_Unexpected);

			IAxisView axisView = traversal as IAxisView;

			// The plot area is looked up once and shared by every label check in the pass.
			IPlotAreaView plotAreaView = axisView._getCoordinateSystemView()._getLayoutView()._getPlotAreaView();
            traversal._traverseLabelView<ITraverseContext>((ILabelView labelView, ITraverseContext traverseContext) =>
            {
                if (labelView is IAxisLabelView)
                {
                    bool setOverlp = _overlapWithAllOverLaped(labelView, plotAreaView);
                    (labelView as IAxisLabelView)._setOverlap(setOverlp);
                }
            }, null);
		}

		bool _overlapWithAllOverLaped(ILabelView checkingLabelView, IPlotAreaView plotAreaView)
		{
			if (!(checkingLabelView is IAxisLabelView))
				throw new AssertError(ErrorCode.Error_Unexpected, checkingLabelView);

			var checkingAxisLabelView = checkingLabelView as IAxisLabelView;
			var axisView = checkingAxisLabelView._getAxisView();

			// Checks stop at the first hit, and the result is false only when none of the tests
			// matches.
			if (_isOverlapWithOtherAxisLabelViews(checkingAxisLabelView, axisView))
				return true;

			if (_isOverlapWithPlotAreaBorder(checkingAxisLabelView, plotAreaView) ||
				_isOverlapWithLegendViewBorder(checkingAxisLabelView, plotAreaView))
				return true;
			//Region
			if (_isOverlapWithLegendLabelViews(plotAreaView._getLegendViews(), checkingAxisLabelView) ||
				_isOverlapWithHeaderView(plotAreaView._getDvView()._getHeaderView(), checkingAxisLabelView) ||
                _isOverlapWithFooterView(plotAreaView._getDvView()._getFooterView(), checkingAxisLabelView))
                return true;

			return false;
		}
	}
}
