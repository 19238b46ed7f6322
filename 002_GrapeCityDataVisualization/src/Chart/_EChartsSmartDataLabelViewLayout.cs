/*
 * Lays out data labels for a radial bar plot. Each label gets a three-point leader line: from its
 * bar's outer arc, to an elbow outside the plot, then a short horizontal run, with the label box
 * attached at the run's end. _layoutDataLabelViewList keeps only labels tied to a radial bar point
 * view, seeds each one's line and rectangle, then runs _doLayout. _doLayout splits labels into a
 * right and a left column and stacks each column top to bottom inside the plot rectangle. If
 * stacking moved any label, elbows are re-placed on an ellipse around the plot center so the lines
 * fan out.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _EChartsSmartDataLabelViewLayout : IPlotDataLabelViewListLayoutPolicy
    {
        /// <summary>
        /// Length of the radial leg, added to the plot radius to set how far outside the plot each
        /// elbow sits; defaults to 20 when no line style is given.
        /// </summary>
        readonly double _connectingLineLength1;

        /// <summary>
        /// Length of the horizontal run from elbow to label, also defaulting to 20.
        /// </summary>
        readonly double _connectingLineLength2;

        /// <summary>
        /// Plot center, captured once; a null center makes the whole layout a no-op.
        /// </summary>
        readonly IPoint _center;

        /// <summary>
        /// Largest bar radius found at construction, or 0 when no radial bar point view exists.
        /// </summary>
        readonly double _plotRadius;

        readonly IBarCartesianPlotView _plotView;

        /// <summary>
        /// All fields are fixed here, so the layout reflects the plot's geometry at construction
        /// time, not at layout time.
        /// </summary>
        public _EChartsSmartDataLabelViewLayout(IBarCartesianPlotView plotView, IBelrovanRadialPlotSmartDataLabelOption option)
        {
            _connectingLineLength1 = option.connectingLineStyle?.length ?? 20;
            _connectingLineLength2 = option.connectingLineStyle?.length2 ?? 20;
            _plotRadius = _calculateBarPlotRadius(plotView);
            _center = plotView._getCenter();
            _plotView = plotView;
        }

        private bool _tendToRight(IPoint position)
        {
            // Points up to 50 units left of center still count as right-hand. For example, with
            // center x 200, a point at x 160 is right-hand and one at x 140 is left-hand.
            return position.x >= this._center.x || this._center.x - position.x < 50;
        }

        private double _calculateBarPlotRadius(IBarCartesianPlotView plotView)
        {
            double result = 0;
            // With a point space policy, only the first point view's radius is read; otherwise
            // every radial bar view is scanned for the maximum.
            if (plotView._getPointSpacePolicy() != null)
            {
                result = (plotView._getCartesianPointViews().get(0) as IBarRadialCartesianPointView)._getRadius();
            }
            else
            {
                foreach (ICartesianPointView item in plotView._getCartesianPointViews())
                {
                    if (item is IBarRadialCartesianPointView)
                    {
                        IBarRadialCartesianPointView pointView = (IBarRadialCartesianPointView)item;
                        result = GrapeCity.DataVisualization.TypeScript.Math.max(result, pointView._getRadius());
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Seeds every label's line and box first, then resolves collisions; the second step reads
        /// the linePoints written by the first.
        /// </summary>
        public void _layoutDataLabelViewList(IRender render, List<IDataLabelView> labels, IRenderContext context)
        {
            if (_center == null)
            {
                return;
            }

            var labels2 = this._filterEChartDataLabelViews(labels);

            labels2 = this._filterRadialBarDataLabelViews(render, context, labels2);

            this._doLayout(render, context, labels2);
        }

        /// <summary>
        /// Keeps labels in their original order; any label not of the ECharts kind is dropped.
        /// </summary>
        private List<IEChartsDataLabelView> _filterEChartDataLabelViews(List<IDataLabelView> labels)
        {
            List<IEChartsDataLabelView> labels2 = new List<IEChartsDataLabelView>();

            foreach (IDataLabelView label in labels)
            {
                if (label is IEChartsDataLabelView)
                {
                    labels2.push((label as IEChartsDataLabelView));
                }
            }

            return labels2;
        }

        private List<IEChartsDataLabelView> _filterRadialBarDataLabelViews(IRender render, IRenderContext context, List<IEChartsDataLabelView> labels)
        {
            List<IEChartsDataLabelView> labels2 = new List<IEChartsDataLabelView>();

            foreach (IEChartsDataLabelView label in labels)
            {
                // Labels with no radial bar point view get no line and are left out of the rest of
                // the layout.
                IBarRadialCartesianPointView barRadialPointView = label._radialBarPointView();
                if (barRadialPointView == null)
                {
                    continue;
                }
                labels2.push(label);
                // Must run before _layoutOutsideLine, which positions the box from the linePoints
                // set here.
                this._layoutInside(label, barRadialPointView);
                this._layoutOutsideLine(render, context, label);
            }

            return labels2;
        }

        /// <summary>
        /// Builds linePoints as [anchor, elbow, end]. The anchor is on this bar's outer arc at the
        /// bar's mid-angle. The elbow is along the same angle at plot radius plus the first length
        /// from the plot center. The end is the elbow shifted horizontally by the second length.
        /// </summary>
        private void _layoutInside(IEChartsDataLabelView labelView, IBarRadialCartesianPointView pointView)
        {
            var donutShape = pointView._calculateDonutShapeInfo(pointView._getCenter().x, pointView._getCenter().y, pointView._getRadius(),
                pointView._getInnerRadius(), pointView._getStartAngle(), pointView._getSweepAngle());

            var centerAngle = donutShape.startAngle + donutShape.sweepAngle / 2;
            // Example: center (100,100), plot radius 80, first length 20, mid-angle 0 gives an
            // elbow at (200,100), and with second length 20 an end at (220,100).
            var newY = this._center.y + Math.sin(centerAngle) * (_plotRadius + _connectingLineLength1);
            var newX = this._center.x + Math.cos(centerAngle) * (_plotRadius + _connectingLineLength1);
            IPoint newPoint = new _Point(newX, newY);

            var midPt1X = donutShape.center.x + Math.cos(centerAngle) * donutShape.radius;
            var midPt1Y = donutShape.center.y + Math.sin(centerAngle) * donutShape.radius;
            var midPt1Point = new _Point(midPt1X, midPt1Y);

            // Side is decided by the anchor, not the elbow, so the run points away from the
            // anchor's half of the plot.
            var midPt2Point = _tendToRight(midPt1Point) ? new _Point(newPoint.x + _connectingLineLength2, newPoint.y) : new _Point(newPoint.x - _connectingLineLength2, newPoint.y);

            labelView.linePoints = new List<IPoint>{
                midPt1Point,
                newPoint,
                midPt2Point
            };
        }

        private void _layoutOutsideLine(IRender render, IRenderContext context, IEChartsDataLabelView labelView)
        {
            // Refreshed before the rectangle and size are read, so the box uses the label's
            // current content.
            labelView._refresh(render);
            if (labelView.linePoints != null && labelView.linePoints.Count == 3)
            {
                var rectLabel = labelView._getRectangle();
                var size = labelView._getSize();

                // Right-hand boxes start at the end point; left-hand boxes end at it. Either way
                // the box is vertically centred on the end point.
                rectLabel.left = _tendToRight(labelView.linePoints.get(0)) ? labelView.linePoints.get(2).x : labelView.linePoints.get(2).x - size.width;
                rectLabel.top = labelView.linePoints.get(2).y - size.height / 2;
                rectLabel.width = size.width;
                rectLabel.height = size.height;
            }
        }


        /// <summary>
        /// If even the tallest label is at least as tall as the plot rectangle, stacking is skipped
        /// and the seeded positions from _layoutOutsideLine stay as they are.
        /// </summary>
        private void _doLayout(IRender render, IRenderContext context, List<IEChartsDataLabelView> labels)
        {
            double maxHeight = 0;

            foreach (IEChartsDataLabelView label in labels)
            {
                maxHeight = Math.max(label._getSize().height, maxHeight);
            }
            // 文本的行高大于等于图表区的高度
            if (maxHeight >= this._plotView._rectangle().height)
            {
                return;
            }

            var labelsRight = new List<IEChartsDataLabelView>();
            var labelsLeft = new List<IEChartsDataLabelView>();

            // The side test uses each label's anchor, the same test _doPlaceSameSide and
            // _layoutFullOutsideOneSide repeat, so every label in a column agrees on its side.
            foreach (IEChartsDataLabelView label in labels)
            {
                if (this._tendToRight(label.linePoints.get(0)))
                {
                    labelsRight.push(label);
                }
                else
                {
                    labelsLeft.push(label);
                }
            }

            this._doPlaceSameSide(render, context, labelsRight);
            this._doPlaceSameSide(render, context, labelsLeft);
        }

        /// <summary>
        /// Stacks one column. It works in several passes: push boxes down so none overlaps the one
        /// above, pull the column back up if it overflows the plot bottom, reattach leader lines to
        /// the boxes, optionally fan the elbows out on an ellipse, and finally re-anchor each box
        /// to its line end.
        /// </summary>
        private void _doPlaceSameSide(IRender render, IRenderContext context, List<IEChartsDataLabelView> labels)
        {
            if (labels.Count == 0)
            {
                return;
            }
            bool tendToRight = this._tendToRight(labels.get(0).linePoints.get(0));

            // Sorts by elbow y, so the column runs top to bottom and the later splits into upper
            // and lower groups keep that order.
            labels.sort((a, b) => a.linePoints.get(1).y - b.linePoints.get(1).y);

            // Stacking starts at the plot top; any box above it, or overlapping the previous box,
            // is moved down, and constrainedOffset sums those moves.
            var lastY = this._plotView._rectangle().top;
            var constrainedOffset = 0.0;
            var deltaArray = new List<double>();

            for (int i = 0; i < labels.Count; i++)
            {
                var rect = labels.get(i)._getRectangle();
                if (rect.top < lastY)
                {
                    constrainedOffset += lastY - rect.top;
                    deltaArray.push(lastY - rect.top);
                    rect.top = lastY;
                }
                else
                {
                    deltaArray.push(0);
                }
                // The next box is compared with this box's bottom after any move.
                lastY = rect.bottom;
            }

            // 如果出现出界的情况，进行偏移量修正
            var constrainedBottom = labels.get(labels.Count - 1)._getRectangle().bottom - this._plotView._rectangle().bottom;
            // 最后一行标签的底部 和 图表区底部的差值超过 0,那么就进行修正
            if (constrainedBottom > 0)
            {
                var nextOffset = 0.0;
                var deltaArray2 = new List<double>();
                // Free space is the gap above the first box plus every positive gap between
                // neighbours; after the first pass no gap is negative.
                var firstDelta = labels.get(0)._getRectangle().top - this._plotView._rectangle().top;
                deltaArray2.push(firstDelta);
                nextOffset += firstDelta;
                for (var i = 0; i < labels.Count - 1; i++)
                {
                    var rect1 = labels.get(i)._getRectangle();
                    var rect2 = labels.get(i + 1)._getRectangle();
                    if (rect2.top > rect1.bottom)
                    {
                        var delta = rect2.top - rect1.bottom;
                        deltaArray2.push(delta);
                        nextOffset += delta;
                    }
                    else
                    {
                        deltaArray2.push(0);
                    }
                }

                // If the free space can absorb the overflow, every gap is scaled by the same rate.
                // For example, gaps 10, 20 and 10 (total 40) with overflow 8 give rate 0.8, so the
                // gaps become 8, 16 and 8, and the last bottom lands exactly on the plot bottom.
                if (nextOffset > 0 && constrainedBottom <= nextOffset)
                {
                    var rate = 1 - constrainedBottom / nextOffset;
                    var top = this._plotView._rectangle().top;
                    for (var i = 0; i < labels.Count; i++)
                    {
                        labels.get(i)._getRectangle().top = top + deltaArray2.get(i) * rate;
                        top = labels.get(i)._getRectangle().bottom;
                    }
                }
                else
                {
                    // Otherwise all gaps are removed and the remaining overflow is split evenly as
                    // overlap between neighbours; the first box is pinned to the plot top and the
                    // last box's bottom again meets the plot bottom.
                    var avg = (constrainedBottom - nextOffset) / (labels.Count - 1);
                    labels.get(0)._getRectangle().top = this._plotView._rectangle().top;
                    for (var i = 1; i < labels.Count; i++)
                    {
                        labels.get(i)._getRectangle().top = labels.get(i - 1)._getRectangle().bottom - avg;
                    }
                }
            }

            foreach (IEChartsDataLabelView label in labels)
            {
                var rect = label._getRectangle();
                // The signed horizontal run is kept so the elbow can be moved with the box without
                // changing the run's length or direction.
                var alen = label.linePoints.get(2).x - label.linePoints.get(1).x;

                if (tendToRight)
                {
                    // The end point snaps to the box's inner edge and vertical centre, and the
                    // elbow follows at the same y, keeping the last segment horizontal.
                    label.linePoints.get(2).x = rect.left;
                }
                else
                {
                    label.linePoints.get(2).x = rect.right;
                }
                label.linePoints.get(2).y = rect.top + rect.height / 2;

                label.linePoints.get(1).x = label.linePoints.get(2).x - alen;
                label.linePoints.get(1).y = label.linePoints.get(2).y;
            }

            // Fanning runs only when the first pass had to move some box; the column is split at
            // the center y so each half fans out separately.
            if (constrainedOffset > 0)
            {
                var deltaArray3 = new List<IEChartsDataLabelView>();
                var deltaArray4 = new List<IEChartsDataLabelView>();
                foreach (IEChartsDataLabelView item in labels)
                {
                    if (item.linePoints.get(1).y < this._center.y)
                    {
                        deltaArray3.push(item);
                    }
                    else
                    {
                        deltaArray4.push(item);
                    }
                }

                this._layoutFullOutsideOneSide(deltaArray3);
                this._layoutFullOutsideOneSide(deltaArray4);
            }

            // Re-anchors every box to its final end point; for left-hand labels this replaces the
            // left edge set in _layoutFullOutsideOneSide with one that puts the box's right edge
            // at the end point.
            foreach (IEChartsDataLabelView item in labels)
            {
                if (tendToRight)
                {
                    item._getRectangle().left = item.linePoints.get(2).x;
                }
                else
                {
                    item._getRectangle().left = item.linePoints.get(2).x - item._getRectangle().width;
                }
                item._getRectangle().top = item.linePoints.get(2).y - item._getRectangle().height / 2;
            }
        }

        /// <summary>
        /// Expects one half of a column, sorted top to bottom. Each elbow is placed on an ellipse
        /// centred on the plot center, with horizontal semi-axis aLen and vertical semi-axis bLen,
        /// so labels further from the center line sit closer in horizontally.
        /// </summary>
        private void _layoutFullOutsideOneSide(List<IEChartsDataLabelView> labels)
        {
            if (labels.Count == 0)
            {
                return;
            }

            IPoint startPoint = labels.get(0).linePoints.get(1);
            IPoint endPoint = labels.get(labels.Count - 1).linePoints.get(1);

            // Whether the group lies above or below the center is judged from its first label
            // only.
            var labelAtTop = labels.get(0).linePoints.get(1).y < this._center.y;
            var tendToRight = this._tendToRight(labels.get(0).linePoints.get(0));
            var aLen = this._plotRadius + this._connectingLineLength1;
            // bLen reaches the group's outermost elbow (topmost above, bottommost below) but is
            // never below aLen. When the labels stay within aLen of the center, the ellipse is a
            // circle of radius aLen.
            var bLen = labelAtTop ? Math.max(this._center.y - startPoint.y, aLen) : Math.max(endPoint.y - this._center.y, aLen);
            // Clamps elbows so none lies beyond the group's outermost one, keeping every dy within
            // bLen.
            if (labelAtTop)
            {
                var lastLabelY = startPoint.y;
                for (var i = 0; i < labels.Count; i++)
                {
                    if (labels.get(i).linePoints.get(1).y < lastLabelY)
                    {
                        labels.get(i).linePoints.get(1).y = lastLabelY;
                    }
                }
            }
            else
            {
                var lastLabelY = endPoint.y;
                for (var i = 0; i < labels.Count; i++)
                {
                    if (labels.get(i).linePoints.get(1).y > lastLabelY)
                    {
                        labels.get(i).linePoints.get(1).y = lastLabelY;
                    }
                }
            }

            for (var i = 0; i < labels.Count; i++)
            {
                var l = labels.get(i);

                var dy = this._center.y - l.linePoints.get(1).y;
                // Ellipse x-extent for this dy. Example: aLen 100, bLen 125, dy 75 gives sqrt((1 -
                // 5625/15625) × 10000) = 80, so the elbow sits 80 units right or left of center.
                var xLen = Math.sqrt((1 - dy * dy / (bLen * bLen)) * aLen * aLen);

                var delta = l.linePoints.get(2).x - l.linePoints.get(1).x;
                if (tendToRight)
                {
                    l.linePoints.get(1).x = this._center.x + xLen;
                }
                else
                {
                    l.linePoints.get(1).x = this._center.x - xLen;
                }

                if (labelAtTop)
                {
                    // Only the outermost label is checked: its elbow is not allowed to end up on
                    // the inner side of its own anchor.
                    if (i == 0)
                    {
                        if (tendToRight && l.linePoints.get(1).x < l.linePoints.get(0).x)
                        {
                            l.linePoints.get(1).x = l.linePoints.get(0).x;
                        }
                        else if (!tendToRight && l.linePoints.get(1).x > l.linePoints.get(0).x)
                        {
                            l.linePoints.get(1).x = l.linePoints.get(0).x;
                        }
                    }
                }
                else
                {
                    if (i == labels.Count - 1)
                    {
                        if (tendToRight && l.linePoints.get(1).x < l.linePoints.get(0).x)
                        {
                            l.linePoints.get(1).x = l.linePoints.get(0).x;
                        }
                        else if (!tendToRight && l.linePoints.get(1).x > l.linePoints.get(0).x)
                        {
                            l.linePoints.get(1).x = l.linePoints.get(0).x;
                        }
                    }
                }

                // The end point is shifted by the run saved before the elbow moved, so the
                // horizontal run keeps its length.
                l.linePoints.get(2).x = l.linePoints.get(1).x + delta;

                l._getRectangle().left = l.linePoints.get(2).x;
            }
        }
    }
}
