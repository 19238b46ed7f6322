/*
 * Lays out pie-slice data labels in a ring around the chart, each joined to its slice by a
 * three-point connecting line. For each label, the first point is on the slice edge, the second on
 * a circle just outside the largest slice radius, and the third is a short horizontal turn toward
 * the label. Labels are then sized and stacked vertically per side so they fit inside the plot
 * rectangle. Crowded labels are pulled onto an ellipse. Finally each label is moved a fixed gap
 * past its line end. The center and largest radius are captured once at construction and shared by
 * every step.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Layout policy that rewrites the linePoints and rectangle of each round pie label in place;
    /// labels of any other type passed in are left untouched.
    /// </summary>
    public class _RoundLayoutDataLabelForPieViewLayout : IPlotDataLabelViewListLayoutPolicy
    {
        /// <summary>
        /// Radial length from the largest slice radius out to the line's turning point; together
        /// with _maxRadiusForPieView it sets the middle-point circle.
        /// </summary>
        readonly double _connectingLineStart;
        /// <summary>
        /// Horizontal length of the line's final segment after the turn.
        /// </summary>
        readonly double _connectingLineTurning;
        /// <summary>
        /// Gap left between the line's last point and the label rectangle.
        /// </summary>
        readonly double _distanceToConnectingLine;
        readonly IPoint _center;
        readonly double _maxRadiusForPieView;
        readonly IBarCartesianPlotView _plotView;
        /// <summary>
        /// Missing connecting-line style values are converted to plain numbers. When the plot view
        /// has no center, construction stops early and _maxRadiusForPieView stays 0;
        /// _layoutDataLabelViewList then does nothing.
        /// </summary>
        public _RoundLayoutDataLabelForPieViewLayout(IBarCartesianPlotView plotView, IRoundLayoutDataLabelForPieOption option)
        {
            var connectingLineStart = option.connectingLineStyle?.length;
            var connectingLineTurning = option.connectingLineStyle?.length2;

            _connectingLineStart = _Utility._toNonNullNumber(connectingLineStart);
            _connectingLineTurning = _Utility._toNonNullNumber(connectingLineTurning);
            _distanceToConnectingLine = option.distanceToConnectingLine;
            _plotView = plotView;
            _center = plotView._getCenter();
            if (_center == null) { 
                return;
            }
            _maxRadiusForPieView = this.buildRadiusForPieView(plotView);
        }
        /// <summary>
        /// A point counts as right-side when it is at or right of the center, or less than 24 units
        /// left of it. Labels near the top or bottom of the pie therefore lean to the right side.
        /// </summary>
        private bool isRight(IPoint point)
        {
            if (point.x >= _center.x || _center.x - point.x < 24)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Gives the radius the connecting lines start from. When a point space policy exists, the
        /// first point view's radius is used. Otherwise the result is the largest radius among
        /// radial point views, or 0 when none is radial.
        /// </summary>
        private double buildRadiusForPieView(IBarCartesianPlotView plotView) {
            double result = 0;
            if (plotView._getPointSpacePolicy()!=null)
            {
                var barRadialCartesianPointView = plotView._getCartesianPointViews()[0] as IBarRadialCartesianPointView;
                result = barRadialCartesianPointView._getRadius();
            }
            else {
                foreach (var item in plotView._getCartesianPointViews())
                {
                    if (item is IBarRadialCartesianPointView) {
                        var barRadialCartesianPointView = item as IBarRadialCartesianPointView;
                        result = System.Math.Max(result, barRadialCartesianPointView._getRadius());
                    }              
                }
            }
            return result;
        }
        /// <summary>
        /// Order matters: line points must exist before rectangles are placed from them, and
        /// stacking must run before the final gap is applied to each rectangle.
        /// </summary>
        public void _layoutDataLabelViewList(IRender render, List<IDataLabelView> labels, IRenderContext context)
        {
            if (_center == null) {
                return;
            }
            // Only round pie labels take part; the filtered list is shared by all later steps.
            var labels_round = this.transformToRoundDataLabelForPieView(labels);      
            foreach (var item in labels_round)
            {
                this.adjustDataLabelrectangle(render, context, item, item._radialBarPointView());
            }
            // Measures each label and places it beside its line end.
            this.layoutIncludeBottomLine(render, context, labels_round);
            // Stacks labels per side to fit the plot height and moves line ends to match.
            this.adjustHeightSumGreaterThanPlotViewForEachRoundDataLabelView(render, context, labels_round);
            // Last step: moves every rectangle _distanceToConnectingLine past the final line
            // point.
            labels_round.ForEach(x => {
                this.computeLinePointsForRoundDataLabelPieView(x);
            });
        }
        private List<IRoundLayoutDataLabelForPieView> transformToRoundDataLabelForPieView(List<IDataLabelView> labels)
        {
            var roundlist = new List<IRoundLayoutDataLabelForPieView>();

            foreach (var item in labels)
            {
                if (item is IRoundLayoutDataLabelForPieView)
                {
                    roundlist.push(item as IRoundLayoutDataLabelForPieView);
                }
            }
            return roundlist;
        }
        /// <summary>
        /// Picks the direction in which to extend past the line's last meaningful point, then
        /// anchors the rectangle there.
        /// </summary>
        private void computeLinePointsForRoundDataLabelPieView(IRoundLayoutDataLabelForPieView roundlabel)
        {
            var linePoints = roundlabel.linePoints;
            var rectangle = roundlabel._getRectangle();
            // Length of the horizontal turn segment; linePointEndD below is the radial segment's
            // length.
            var arrowLength = _ShapeUtil.DisPointToPoint(linePoints.@get(1), linePoints.@get(2));
            var linePointEndD = _ShapeUtil.DisPointToPoint(linePoints.@get(0), linePoints.@get(1));
            IVector2d linevectorEnd = null;
            // With a turn segment, the line is extended from the end point along that segment's
            // direction.
            if (arrowLength!=0)
            {
                var linevector = _Vector2dFactory._buildVectorByTwoPoints(linePoints.@get(1).x, linePoints.@get(1).y, linePoints.@get(2).x, linePoints.@get(2).y);
                linevectorEnd = _Vector2dUtility._endPoint(linePoints.@get(2).x, linePoints.@get(2).y, linevector, _distanceToConnectingLine);
            }            
            else
            {
                // With no turn but a radial segment, the line is extended horizontally from the
                // middle point, rightward or leftward by isRight.
                if (linePointEndD!=0)
                {
                    var linevector = isRight(linePoints.@get(1))? _Vector2dFactory._buildVector(1,0) : _Vector2dFactory._buildVector(-1, 0);
                    linevectorEnd = _Vector2dUtility._endPoint(linePoints.@get(1).x, linePoints.@get(1).y, linevector, _distanceToConnectingLine);
                }
                else
                {
                    // When both segments have zero length, the line is extended outward along the
                    // slice radius from the slice's own center.
                    var center = roundlabel._radialBarPointView()._getCenter();
                    var linevector = _Vector2dFactory._buildVectorByTwoPoints(center.x,center.y, linePoints.@get(0).x, linePoints.@get(0).y);
                    linevectorEnd = _Vector2dUtility._endPoint(linePoints.@get(0).x, linePoints.@get(0).y, linevector, _distanceToConnectingLine);
                }
            }
            // Right-side labels start at the extended point; left-side ones end there. Both are
            // vertically centered on it.
            rectangle.left=  isRight(linePoints.@get(0)) ? linevectorEnd._x : linevectorEnd._x - rectangle.width ;
            rectangle.top = linevectorEnd._y-rectangle.height/2;
        }
        /// <summary>
        /// Builds the three line points for one label; render, context and label geometry are not
        /// used here.
        /// </summary>
        private void adjustDataLabelrectangle(IRender render, IRenderContext context,IRoundLayoutDataLabelForPieView label , IBarRadialCartesianPointView pointView)
        {
            var donutShapeInfo = pointView._calculateDonutShapeInfo(pointView._getCenter().x, pointView._getCenter().y, pointView._getRadius(), pointView._getInnerRadius(), pointView._getStartAngle(), pointView._getSweepAngle());
            // The mid angle bisects the slice, so the line leaves from the middle of its outer
            // arc.
            var midAngle = donutShapeInfo.startAngle + donutShapeInfo.sweepAngle / 2;
            var center = donutShapeInfo.center;
            var radius = donutShapeInfo.radius;
            // The start point uses the slice's own center and radius, so it follows that slice's
            // geometry.
            IPoint startPoint = DrawingFactory.buildPoint(center.x + Math.cos(midAngle) * radius, center.y + Math.sin(midAngle) * radius);
            // The middle point uses the plot center and the shared radius, so all turning points
            // lie on one circle. Example: center (100,100), angle 0, radius 50, start length 10
            // gives (160,100).
            IPoint middelPoint = DrawingFactory.buildPoint(_center.x + Math.cos(midAngle) * (_maxRadiusForPieView + _connectingLineStart),
                _center.y + Math.sin(midAngle) * (_maxRadiusForPieView + _connectingLineStart));
            // With turning length 15, the example gives an end point of (175,100), or (145,100) on
            // the left side.
            IPoint endPoint = this.isRight(startPoint) ? DrawingFactory.buildPoint(middelPoint.x + _connectingLineTurning, middelPoint.y) : DrawingFactory.buildPoint(middelPoint.x - _connectingLineTurning, middelPoint.y);
            label.linePoints  = new List<IPoint> { startPoint , middelPoint , endPoint };
        }
        /// <summary>
        /// _refresh is called before _getSize so the measured size is current.
        /// </summary>
        private void layoutIncludeBottomLine(IRender render, IRenderContext context, List<IRoundLayoutDataLabelForPieView> labels)
        {
            foreach (var item   in labels)
            {
                item._refresh(render);
                if (item.linePoints != null && item.linePoints.Count == 3)
                {
                    var bounds = item._getRectangle();
                    var size = item._getSize();
                    // A right-side label starts at the end point; a left-side label ends there.
                    // Each is centered vertically on it.
                    bounds.left = this.isRight(item.linePoints.@get(0)) ? item.linePoints.@get(2).x : item.linePoints.@get(2).x - size.width;
                    bounds.top = item.linePoints.@get(2).y - size.height / 2;
                    bounds.width = size.width;
                    bounds.height = size.height;                
                }
            }
        }
        /// <summary>
        /// Stacking is skipped when even one label is at least as tall as the plot. Labels then
        /// keep the positions set by layoutIncludeBottomLine.
        /// </summary>
        private void adjustHeightSumGreaterThanPlotViewForEachRoundDataLabelView(IRender render, IRenderContext context, List<IRoundLayoutDataLabelForPieView> labels)
        {
            double maxheight = 0;
            foreach (var item in labels)
            {
                maxheight = System.Math.Max(item._getSize().height, maxheight);
            }
            if (maxheight >= _plotView._rectangle().height)
            {
                return;
            }
            // Sides are split by the start point, so a side's labels never move to the other side.
            var leftlabels = new List<IRoundLayoutDataLabelForPieView>();
            var rightlabels = new List<IRoundLayoutDataLabelForPieView>();          
            foreach (var item in labels)
            {
                if (this.isRight(item.linePoints.@get(0)))
                {
                    rightlabels.push(item);
                }
                else
                {
                    leftlabels.push(item);
                }
            }
            this.adjustHeightSumGreaterThanPlotView_layoutEachRoundDataLabelView(render, context, rightlabels);
            this.adjustHeightSumGreaterThanPlotView_layoutEachRoundDataLabelView(render, context, leftlabels);
        }
        /// <summary>
        /// Stacks one side's labels top to bottom within the plot rectangle, then aligns each
        /// line's horizontal segment with its label.
        /// </summary>
        private void adjustHeightSumGreaterThanPlotView_layoutEachRoundDataLabelView(IRender render, 
            IRenderContext context, List<IRoundLayoutDataLabelForPieView> labels) {
            if (labels.Count == 0)
            {
                return;
            }
            // The whole list shares the side of its first label; the split in the caller ensures
            // they all match.
            var isRight = this.isRight(labels.@get(0).linePoints.@get(0));
            // Sorting by turning-point y makes the stacking order follow the slices' vertical
            // order.
            labels.sort((a, b) => a.linePoints.@get(1).y - b.linePoints.@get(1).y);
            var bottom = _plotView._rectangle().top;
            var overlap = 0.0;
            var deltas = new List<double>();
            // Each label is pushed down so it starts no higher than the previous bottom, with the
            // plot top as the first limit. overlap sums all downward pushes.
            for (var i = 0; i < labels.Count; i++)
            {
                var bounds = labels.@get(i)._getRectangle();
                if (bounds.top < bottom)
                {
                    overlap += bottom - bounds.top;
                    deltas.push(bottom - bounds.top);
                    bounds.top = bottom;
                }
                else
                {
                    deltas.push(0);
                }
                bottom = bounds.bottom;
            }
            // Positive remain means the stack runs past the plot bottom by that amount.
            var remain = labels.@get(labels.Count - 1)._getRectangle().bottom - _plotView._rectangle().bottom;
            if (remain > 0)
            {
                // rd holds the gap above the first label and the gaps between consecutive labels;
                // blank is their sum.
                var blank = 0.0;
                var top = labels.@get(0)._getRectangle().top - _plotView._rectangle().top;
                var rd = new List<double>();
                blank += top;
                rd.push(top);
                for (var i = 0; i < labels.Count - 1; i++)
                {
                    var pb = labels.@get(i)._getRectangle();
                    var nt = labels.@get(i + 1)._getRectangle();
                    if (nt.top > pb.bottom)
                    {
                        var temp = nt.top - pb.bottom;
                        rd.push(temp);
                        blank += temp;
                    }
                    else
                    {
                        rd.push(0);
                    }
                }
                // Spare gaps cover the excess, so every gap is shrunk by the same factor while
                // stacking again from the plot top.
                if (blank > 0 && remain <= blank)
                {
                    // Example: remain 10, blank 40 gives percent 0.75. The total gap drops by
                    // exactly 10, so the last label ends at the plot bottom.
                    var percent = 1 - remain / blank;
                    var top1 = _plotView._rectangle().top;
                    for (var i = 0; i < labels.Count; i++)
                    {
                        labels.@get(i)._getRectangle().top = (top1 + rd.@get(i) * percent);
                        top1 = labels.@get(i)._getRectangle().bottom;
                    }
                }
                else
                {
                    // Gaps cannot absorb the excess, so labels overlap evenly. Example: remain 30,
                    // blank 10, 3 labels gives dis 10. The first label sits at the plot top and
                    // the last ends at the plot bottom.
                    var dis = (remain - blank) / (labels.Count - 1);
                    labels.@get(0)._getRectangle().top = _plotView._rectangle().top;
                    for (var i = 1; i < labels.Count; i++)
                    {
                        labels.@get(i)._getRectangle().top = labels.@get(i - 1)._getRectangle().bottom - dis;
                    }

                }

            }
            // The middle and end points take the label's vertical center, keeping the turn segment
            // horizontal.
            foreach (var item in labels)
            {
                var rt = item._getRectangle();
                item.linePoints.@get(2).y = rt.top + rt.height / 2;
                item.linePoints.@get(1).y = item.linePoints.@get(2).y;
            }

            // Only when some label was pushed are the turning points reshaped. They are split into
            // those above the center and those at or below it.
            if (overlap > 0)
            {
                var leftlabels = new List<IRoundLayoutDataLabelForPieView>();
                var rightlabels = new List<IRoundLayoutDataLabelForPieView>();

                foreach (var item in labels)
                {
                    if (item.linePoints.@get(1).y < _center.y)
                    {
                        leftlabels.push(item);
                    }
                    else
                    {
                        rightlabels.push(item);
                    }
                }
                adjustChartlist_AvoidOverlap(leftlabels);
                adjustChartlist_AvoidOverlap(rightlabels);
            }
            // Rectangles are placed again from the possibly moved end points.
            foreach (var item in labels)
            {
                if (isRight)
                {
                    item._getRectangle().left = item.linePoints.@get(2).x;
                }
                else
                {
                    item._getRectangle().left = item.linePoints.@get(2).x - item._getRectangle().width;
                }
                item._getRectangle().top = item.linePoints.@get(2).y - item._getRectangle().height / 2;
            }
        }
        /// <summary>
        /// Moves each turning point horizontally onto an ellipse around the center, so lines fan
        /// out in step with their vertical spread.
        /// </summary>
        private void adjustChartlist_AvoidOverlap(List<IRoundLayoutDataLabelForPieView> list)
        {
            if (list.Count == 0)
            {
                return;
            }
            var firstPoint = list.@get(0).linePoints.@get(1);
            // rightPosition is true for the group above the center.
            var rightPosition = firstPoint.y < _center.y;
            var isRight = this.isRight(list.@get(0).linePoints.@get(0));
            // disToX is the horizontal semi-axis, equal to the middle-point circle's radius.
            var disToX = _connectingLineStart+ _maxRadiusForPieView;
            // The vertical semi-axis reaches the outermost turning point (first above, last
            // below), but is never less than disToX.
            var disTotal = rightPosition ? System.Math.Max(_center.y - firstPoint.y, disToX) : System.Math.Max(list.@get(list.Count - 1).linePoints.@get(1).y - _center.y, disToX);
            // No turning point may lie beyond the outermost one; this keeps h within disTotal so
            // the square root below stays non-negative.
            if (rightPosition)
            {
                var minvalue = firstPoint.y;
                for (var i = 0; i < list.Count; i++)
                {
                  if (  list.@get(i).linePoints.@get(1).y< minvalue)
                    {
                        list.@get(i).linePoints.@get(1).y = minvalue;
                    }
                }
            }
            else
            {
                var maxvalue = list.@get(list.Count - 1).linePoints.@get(1).y;
                for (var i = 0; i < list.Count; i++)
                {
                    if (list.@get(i).linePoints.@get(1).y > maxvalue)
                    {
                        list.@get(i).linePoints.@get(1).y = maxvalue;
                    }
                }             
            }
            // offset keeps the turn segment's length and direction when the middle point moves.
            for(var i = 0; i < list.Count; i++)
            {
                var item = list.@get(i);
                var h = _center.y - item.linePoints.@get(1).y;
                // Example: disToX 60, disTotal 100, h 80 gives sqrt(1 - 0.64) × 60 = 36.
                var x = Math.sqrt((1-h*h/ (disTotal * disTotal))*disToX* disToX);
                var offset = item.linePoints.@get(2).x - item.linePoints.@get(1).x;
                if (isRight)
                {
                    item.linePoints.@get(1).x = _center.x+x ;
                }
                else
                {
                    item.linePoints.@get(1).x = _center.x-x ;
                }
                // For the outermost label, the middle point may not cross inward past the start
                // point, so the radial segment never turns back.
                if (rightPosition){
                    if (i==0){
                        if (isRight && item.linePoints.@get(1).x < item.linePoints.@get(0).x)
                        {
                            item.linePoints.@get(1).x = item.linePoints.@get(0).x;
                        }
                        else if (!isRight && item.linePoints.@get(1).x > item.linePoints.@get(0).x)
                        {
                            item.linePoints.@get(1).x = item.linePoints.@get(0).x;
                        }
                    }
                }
                if (!rightPosition)
                {
                    if (i == list.Count-1) {
                        if (isRight && item.linePoints.@get(1).x < item.linePoints.@get(0).x)
                        {
                            item.linePoints.@get(1).x = item.linePoints.@get(0).x;
                        }
                        else if (!isRight && item.linePoints.@get(1).x > item.linePoints.@get(0).x){
                            item.linePoints.@get(1).x = item.linePoints.@get(0).x;
                        }
                    }
                }
                // The rectangle's left is set here as well; the caller sets the final left and top
                // afterward.
                item.linePoints.@get(2).x = item.linePoints.@get(1).x + offset;
                item._getRectangle().left = item.linePoints.@get(2).x;
            }

        }

    }
}
