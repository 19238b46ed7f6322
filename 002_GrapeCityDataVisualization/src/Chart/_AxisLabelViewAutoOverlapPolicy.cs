/*
 * Marks each axis label as overlapped when its rotated rectangle intersects a visible label
 * already marked as not overlapped, walking the owning axis's labels in traversal order.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
	public class _AxisLabelViewAutoOverlapPolicy : _BaseAxisLabelViewOverlapPolicy
	{
		public override void _applyOverlap(IWithLabelViewTraversal traversal)
		{
			if (!(traversal is IAxisView))
				throw new AssertError(ErrorCode.Error_Unexpected);

			var axisView = traversal as IAxisView;
            traversal._traverseLabelView<ITraverseContext>((labelView, traverseContext) =>
            {
                if (labelView is IAxisLabelView)
                {
                    // Labels with no flag yet count as overlapped, so labels kept earlier in the
                    // pass win.
                    bool setOverlp =
                        _isOverlapWithOtherAxisLabelViews(labelView as IAxisLabelView, axisView);
                    (labelView as IAxisLabelView)._setOverlap(setOverlp);
                }
            }, null);
		}
    }
}
