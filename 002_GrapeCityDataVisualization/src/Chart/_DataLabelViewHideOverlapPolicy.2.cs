/*
 * Marks each visible overlap-aware label in a data label container with the result of the base
 * class's _isOverlapWithDataLabelViews check against the chosen list view, and skips labels whose
 * overlap value is already set. Invisible labels are not touched, and traversals that are not
 * containers raise an AssertError.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DataLabelViewHideOverlapPolicy : _BaseLabelViewOverlapPolicy
    {
        public override void _applyOverlap(IWithLabelViewTraversal traversal)
        {
            if (!(traversal is IDataLabelContainerView))
            {
                throw new AssertError(ErrorCode.common_unknown);
            }
            var plotListLayoutView = ((IDataLabelContainerView)traversal)._getPlotView()._getLayoutView();
            // An owner that is a point layout list makes the plot area the view to compare
            // against; any other owner is cast to ILayoutListView.
            var listLayoutView = (plotListLayoutView._getOwnerView() is IPointLayoutListView) ? plotListLayoutView._getPlotAreaView() : (ILayoutListView)plotListLayoutView._getOwnerView();

            traversal._traverseLabelView<ITraverseContext>((labelView, unused)=> {
                if (!labelView._isVisible())
                {
                    return;
                }

                if (labelView is IOverlapLabelView)
                {
                    var overlapLabelView = labelView as IOverlapLabelView;
                    var currentOverlap = overlapLabelView._getOverlap();
                    if (currentOverlap != null)
                    {
                        return;
                    }
                    var overlap = this._isOverlapWithDataLabelViews(listLayoutView, overlapLabelView);
                    overlapLabelView._setOverlap(overlap);
                }
            }, null);
        }
    }
}
