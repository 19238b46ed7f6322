/*
 * Marks each overlap-aware data label in a container as overlapping or not. A label overlaps when
 * its rotated rectangle intersects a visible axis label on a visible, positioned axis. Axes are
 * searched in four views in turn: the list layout view, the plot area, the chart's header and its
 * footer. The result is stored on the label with _setOverlap, and labels that already hold a
 * non-null overlap value are left as they are.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _DataLabelViewHideAllOverlapPolicy : _BaseLabelViewOverlapPolicy
    {
        public override void _applyOverlap(IWithLabelViewTraversal traversal)
        {
            // Any traversal that is not a data label container fails with an AssertError.
            if (!(traversal is IDataLabelContainerView))
            {
                throw new AssertError(ErrorCode._Unknown);
            }

            var dataLabelContainerView = traversal as IDataLabelContainerView;
            var plotView = dataLabelContainerView._getPlotView();
            var plotListLayoutView = plotView._getLayoutView();
            // When the plot layout's owner is a point layout list, the plot area is searched as
            // the list view; otherwise the owner itself is cast to ILayoutListView.
            var listLayoutView = (plotListLayoutView._getOwnerView() is IPointLayoutListView) ? plotListLayoutView._getPlotAreaView() : (ILayoutListView)plotListLayoutView._getOwnerView();
            var plotAreaView = plotView._getLayoutView()._getPlotAreaView();

            {
                var headerView = plotAreaView._getDvView()._getHeaderView();
                var footerView = plotAreaView._getDvView()._getFooterView();
                traversal._traverseLabelView<ITraverseContext>((labelView, context)=> {
                    if ((labelView as IOverlapLabelView) != null)
                    {
                        var overlapLabelView = labelView as IOverlapLabelView;
                        var overlap = overlapLabelView._getOverlap();
                        if (overlap != null)
                        {
                            return;
                        }
                        overlapLabelView._setOverlap(null);//Note : Before using non-null , we need to set null in case the chart is modified .
                        // The || chain stops at the first view that reports an intersection, so
                        // later views are not traversed once the label is known to overlap.
                        var isOverlap = this._markHideOverlapLabelViews(listLayoutView, overlapLabelView)
                            || this._markHideOverlapLabelViews(plotAreaView, overlapLabelView)
                            || this._markHideOverlapLabelViews(headerView, overlapLabelView)
                            || this._markHideOverlapLabelViews(footerView, overlapLabelView);
                        overlapLabelView._setOverlap(isOverlap);
                    }
                }, null);
            }
        }

        /// <summary>
        /// Returns true when the label's rotated rectangle meets the rotated rectangle of any
        /// visible axis label in the given view; a label with no rectangle, or a view that cannot
        /// traverse axes, yields false.
        /// </summary>
        private bool _markHideOverlapLabelViews(IView listLayoutView, IOverlapLabelView dataLabelView) {
            var dataLabelRect = dataLabelView._getRotatedRectangle();
            if(dataLabelRect == null) {
                return false;
            }
            var traverseContext = new _TraverseContext();
            if ((listLayoutView as IWithAxisViewTraversal) != null)
                (listLayoutView as IWithAxisViewTraversal)._traverseAxisView<ITraverseContext>((axisView, unused)=>{
                    if (!axisView._isVisible()) {
                        return;
                    }
                    if (axisView._position() == AxisPosition.None)
                    {
                        return;
                    }

                    axisView._traverseLabelView<ITraverseContext>((labelView, unused2)=>{
                        if (!labelView._isVisible())
                        {
                            return;
                        }
                        if (labelView == dataLabelView)
                        {
                            return;
                        }

                        if (labelView is IAxisLabelView)
                        {
                            var axisLabelView = labelView as IAxisLabelView;
                            if (_ShapeUtil._whetherIntersect(dataLabelRect, axisLabelView._getRotatedRectangle()))
                            {
                                // Setting _cancel records the hit for the return value; the same
                                // context object is handed to both the axis and the label
                                // traversal.
                                traverseContext._cancel = true;
                            }
                            return;
                        }
                    }, traverseContext);
                }, traverseContext);

            return traverseContext._cancel;
        }
    }
}
