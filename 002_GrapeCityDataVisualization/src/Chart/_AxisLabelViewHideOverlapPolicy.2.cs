/*
 * Hides axis labels that collide with kept labels of the same axis, the plot area or a legend's
 * content, but, unlike the hide-all policy, ignores the header, the footer and legend labels.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
	public class _AxisLabelViewHideOverlapPolicy : _BaseAxisLabelViewOverlapPolicy
	{
		public override void _applyOverlap(IWithLabelViewTraversal traversal)
		{
			if (!(traversal is IAxisView))
				throw new AssertError(ErrorCode.Error_Unexpected);

			IAxisView axisView = traversal as IAxisView;

			var plotAreaView = axisView._getCoordinateSystemView()._getLayoutView()._getPlotAreaView();
            traversal._traverseLabelView<ITraverseContext>((ILabelView labelView, ITraverseContext traverseContext) =>
            {
                if (labelView is IAxisLabelView)
                {
                    bool shouldOverlap = _shouldOverlap(axisView, (labelView as IAxisLabelView), plotAreaView);
                    (labelView as IAxisLabelView)._setOverlap(shouldOverlap);
                }
            }, null);
		}

		/// <summary>
		/// Returns true at the first matching test; the axis comes from the caller rather than from
		/// the label, unlike the hide-all check.
		/// </summary>
		bool _shouldOverlap(IAxisView axisView, IAxisLabelView checkingLabelView, IPlotAreaView plotAreaView)
		{
			if (_isOverlapWithOtherAxisLabelViews(checkingLabelView, axisView))
				return true;

			if (_isOverlapWithPlotAreaBorder(checkingLabelView, plotAreaView) ||
				_isOverlapWithLegendViewBorder(checkingLabelView, plotAreaView))
				return true;

			return false;
		}
	}
}
