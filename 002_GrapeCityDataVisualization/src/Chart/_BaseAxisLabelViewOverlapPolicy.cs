/*
 * Shared tests used by axis label overlap policies. Each test works on a label's rotated
 * rectangle. One compares it with the other labels of the same axis, one with the plot area
 * rectangle, and one with the legend content views. Callers combine the results and call
 * _setOverlap on the label. Because of that, labels processed earlier affect the other-labels test
 * for labels processed later.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    public abstract class _BaseAxisLabelViewOverlapPolicy : _BaseLabelViewOverlapPolicy
    {
        /// <summary>
        /// Overlap state may only be reset on an axis view, which matches the check the hide policy
        /// makes before applying overlap.
        /// </summary>
        public override void _resetOverlap(IWithLabelViewTraversal traversal)
        {
            if (!(traversal is IAxisView))
                throw new AssertError(ErrorCode.A0);

            base._resetOverlap(traversal);
        }

        /// <summary>
        /// Returns true at the first other label on the axis whose rotated rectangle intersects the
        /// checked one. A label is skipped if it is the checked label itself, is invisible, has no
        /// overlap state yet (null), or is already marked overlapping. Hidden labels therefore
        /// never block others. A label that passes these filters but has no rotated rectangle
        /// causes an AssertError.
        /// </summary>
        protected bool _isOverlapWithOtherAxisLabelViews(IAxisLabelView checkingLabelView, IAxisView axisView)
        {
            var shape = checkingLabelView._getRotatedRectangle();

            foreach (var ll in axisView._labelViews())
            {
                if (ll != checkingLabelView)
                {
                    if (ll._isVisible())
                    {
                        var isOverlap = ll._getOverlap();
                        if (isOverlap.HasValue)
                        {
                            if (!isOverlap.Value)
                            {
                                if (ll._getRotatedRectangle() != null)
                                {
                                    if (_ShapeUtil._whetherIntersect(ll._getRotatedRectangle(), shape))
                                        return true;
                                }
                                else
                                {
                                    throw new AssertError(ErrorCode.A0, ll);
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when every corner of the label's rotated rectangle lies within the
        /// plot rectangle, with the edges counted as inside. Take a plot area from left 0 to right
        /// 100 and top 0 to bottom 50. A label with one corner at x 105 gives false, and one fully
        /// inside gives true. The fourth corner's terms come in a different order but test the same
        /// bounds.
        /// </summary>
        protected bool _isOverlapWithPlotAreaBorder(IAxisLabelView checkingLabelView, IPlotAreaView plotAreaView)
        {
            var rs = checkingLabelView._getRotatedRectangle() as _RectangleShape;

            var pr = plotAreaView._getRectangle();
            var pl = pr.left;
            var pright = pr.right;
            var ptop = pr.top;
            var pbottom = pr.bottom;

            var lb = rs.leftTop;
            var bl = rs.leftBottom;
            var rt = rs.rightTop;
            var br = rs.rightBottom;

            // ptop ≤ lb.y ≤ pbottom && pl ≤ lb.x ≤ pright
            // ptop ≤ bl.y ≤ pbottom && pl ≤ bl.x ≤ pright
            // ptop ≤ rt.y ≤ pbottom && pl ≤ rt.x ≤ pright
            // ptop ≤ br.y ≤ pbottom && pl ≤ br.x ≤ pright
            return ptop <= lb.y && lb.y <= pbottom && pl <= lb.x && lb.x <= pright
                && ptop <= bl.y && bl.y <= pbottom && pl <= bl.x && bl.x <= pright
                && ptop <= rt.y && rt.y <= pbottom && pl <= rt.x && rt.x <= pright
                && ptop <= br.y && pl <= br.x && br.x <= pright && br.y <= pbottom;
        }

        /// <summary>
        /// Returns true if the label's shape intersects the content view of any legend on the plot
        /// area. Legends without a content view are skipped. With no legends the result is false.
        /// </summary>
        protected bool _isOverlapWithLegendViewBorder(IAxisLabelView checkingLabelView, IPlotAreaView plotAreaView)
        {
            var shape = checkingLabelView._getRotatedRectangle() as _RectangleShape;

            foreach (var lv in plotAreaView._getLegendViews())
            {
                var ct = lv._contentView();
                if (ct != null)
                {
                    if (ct._intersectWith(shape))
                        return true;
                }
            }
            return false;
        }
    }
}
