/*
 * Records, for each visible data label that supports overlap tracking, whether it overlaps other
 * data labels. The region passed to the check is the point layout list that owns the layout view,
 * or else the plot area view. Unlike the hide-all policy, it changes no visibility; it only stores
 * the overlap result on the label.
 */
using GrapeCity.DataVisualization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataLabelViewHideOverlapPolicy: _BaseLabelViewOverlapPolicy
    {
        public override void _applyOverlap(IWithLabelViewTraversal traversal)
        {
            if (!(traversal is IDataLabelContainerView))
                throw new AssertError(ErrorCode._Unknown);

            var container = traversal as IDataLabelContainerView;
            var plotView = container._getPlotView();
            var layoutView = plotView._getLayoutView();
            ILayoutListView? p = layoutView._getOwnerView() is IPointLayoutListView ? (ILayoutListView)layoutView._getOwnerView() : layoutView._getPlotAreaView();

            traversal._traverseLabelView<ITraverseContext>(
                (labelView, f) =>
                {
                    if(!labelView._isVisible())
                    {
                        return;
                    }
                    if(labelView is IOverlapLabelView)
                    {
                        var overlapLabelView = labelView as IOverlapLabelView;
                        // A label whose overlap is already set keeps that value; only unset labels
                        // are computed, so a stored result is never overwritten here.
                        if (overlapLabelView._getOverlap() == null)
                        {
                            var overlap = _isOverlapWithDataLabelViews(p, overlapLabelView);
                            overlapLabelView._setOverlap(overlap);
                        }
                    }
                },
                null
            );
        }
    }
}
