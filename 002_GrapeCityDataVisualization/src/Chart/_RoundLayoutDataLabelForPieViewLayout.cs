/*
 * Positions pie and donut data labels in a ring around the chart and joins each one to its slice
 * with a three-point leader line. Line points are built first: a point on the slice's outer arc,
 * an elbow on a circle around the polar center, and a horizontal end point. Label rectangles are
 * measured and placed at the end point. Labels are then split into right and left columns, and
 * each column is stacked without vertical overlap inside the plot rectangle, which bends the
 * elbows along an ellipse. A final pass sets each rectangle's position from the line's last
 * segment.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;
using System;
using TsMath = System.Math;
using static GrapeCity.DataVisualization.TypeScript.ArrayExtension;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RoundLayoutDataLabelForPieViewLayout : IPlotDataLabelViewListLayoutPolicy
    {
        /// <summary>
        /// Radial distance added to commonChartInnerRadius to give the elbow's distance from the
        /// polar center.
        /// </summary>
        private readonly double length;
        /// <summary>
        /// Length of the horizontal segment from the elbow to the line's end point.
        /// </summary>
        private readonly double length2;
        /// <summary>
        /// Gap left between the end of the connecting line and the label rectangle in the final
        /// placement.
        /// </summary>
        private readonly double distanceToConnectingLine;
        private readonly IPoint centerOfPolarCoordinateSystem;
        /// <summary>
        /// Largest slice radius found when this object is built, reused for every elbow so all
        /// elbows share one circle.
        /// </summary>
        private readonly double commonChartInnerRadius;
        private readonly IBarCartesianPlotView plotView;
        /// <summary>
        /// Missing connecting-line lengths are replaced through _toNonNullNumber, with 90 passed as
        /// the fallback for both.
        /// </summary>
        public _RoundLayoutDataLabelForPieViewLayout(IBarCartesianPlotView plotView, IRoundLayoutDataLabelForPieOption option)
        {
            double? length = option.connectingLineStyle?.length;
            double? length2 = option.connectingLineStyle?.length2;
            centerOfPolarCoordinateSystem = plotView._getCenter();
            distanceToConnectingLine = option.distanceToConnectingLine;
            this.length = _Utility._toNonNullNumber(length, 90);
            commonChartInnerRadius = CommonChartInnerRadius(plotView);
            this.plotView = plotView;
            this.length2 = _Utility._toNonNullNumber(length2, 90);
        }


        /// <summary>
        /// Points left of center but closer to it than three times the constant still count as
        /// right, so labels near the vertical axis go to the right column.
        /// </summary>
        private bool IsRightArea(IPoint point)
        {
            if (point.x >= centerOfPolarCoordinateSystem.x || centerOfPolarCoordinateSystem.x - point.x < 3 * 17.263181158184916)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// With a point space policy, the first point view's radius is taken. Otherwise it is the
        /// largest radius among radial point views, or 0 when there are none.
        /// </summary>
        private double CommonChartInnerRadius(IBarCartesianPlotView plotView)
        {
            double commonChartInnerRadius = 0;
            if (plotView._getPointSpacePolicy() != null)
            {
                commonChartInnerRadius = (plotView._getCartesianPointViews()[0] as IBarRadialCartesianPointView)._getRadius();
            }
            else
            {
                plotView._getCartesianPointViews().ForEach(cu =>
                {
                    if (cu is IBarRadialCartesianPointView)
                    {
                        IBarRadialCartesianPointView sectorChartRender = (IBarRadialCartesianPointView)cu;
                        commonChartInnerRadius = TsMath.Max(commonChartInnerRadius, sectorChartRender._getRadius());
                    }
                });
            }
            return commonChartInnerRadius;
        }
        /// <summary>
        /// A missing polar center skips layout entirely. Line points and sizes must exist before
        /// AvoidCollide reads them, and LayoutLabelRect runs last so it sees the adjusted line
        /// points.
        /// </summary>
        public void _layoutDataLabelViewList(IRender render, List<IDataLabelView> labels, IRenderContext context)
        {
            if (centerOfPolarCoordinateSystem == null) { return; }
            List<IRoundLayoutDataLabelForPieView> roundLayoutDataLabelViewList = FilterLabelList(labels);
            RefreshWidth(render, context, roundLayoutDataLabelViewList);
            AvoidCollide(render, context, roundLayoutDataLabelViewList);
            foreach (var item in roundLayoutDataLabelViewList)
            {
                LayoutLabelRect(item);
            }
        }

        /// <summary>
        /// Keeps only labels that can carry leader lines, in their original order.
        /// </summary>
        private List<IRoundLayoutDataLabelForPieView> FilterLabelList(List<IDataLabelView> labels)
        {
            List<IRoundLayoutDataLabelForPieView> roundLayoutDataLabelViewList = new List<IRoundLayoutDataLabelForPieView>();
            labels.ForEach(item =>
            {
                if (item is IRoundLayoutDataLabelForPieView)
                {
                    roundLayoutDataLabelViewList.push(item as IRoundLayoutDataLabelForPieView);
                }
            });
            return roundLayoutDataLabelViewList;
        }

        /// <summary>
        /// Places the rectangle distanceToConnectingLine beyond the line end, chosen by which
        /// segments have length.
        /// </summary>
        private void LayoutLabelRect(IRoundLayoutDataLabelForPieView roundLayoutDataLabelView)
        {
            List<IPoint> linePoints = roundLayoutDataLabelView.linePoints;
            IRectangle rect = roundLayoutDataLabelView._getRectangle();
            double firstDistance = _ShapeUtil.DisPointToPoint(linePoints[0], linePoints[1]);
            IVector2d lastPoint;
            // A non-zero horizontal segment is extended along its own direction from the end
            // point.
            if (_ShapeUtil.DisPointToPoint(linePoints[1], linePoints[2]) != 0)
            {
                IVector2d vector2d = _Vector2dFactory._buildVectorByTwoPoints(linePoints[1].x, linePoints[1].y, linePoints[2].x, linePoints[2].y);
                lastPoint = _Vector2dUtility._endPoint(linePoints[2].x, linePoints[2].y, vector2d, distanceToConnectingLine);
            }
            else if (firstDistance != 0)
            {
                // With no horizontal segment but a radial one, the gap is added horizontally from
                // the elbow, toward the label's side.
                IVector2d vector2d = IsRightArea(linePoints[1]) ? _Vector2dFactory._buildVector(1, 0) : _Vector2dFactory._buildVector(-1, 0);
                lastPoint = _Vector2dUtility._endPoint(linePoints[1].x, linePoints[1].y, vector2d, distanceToConnectingLine);
            }
            else
            {
                // When both segments are zero length, the label is pushed out radially from the
                // slice's own center.
                IPoint center = roundLayoutDataLabelView._radialBarPointView()._getCenter();
                IVector2d vector2d = _Vector2dFactory._buildVectorByTwoPoints(center.x, center.y, linePoints[0].x, linePoints[0].y);
                lastPoint = _Vector2dUtility._endPoint(linePoints[0].x, linePoints[0].y, vector2d, distanceToConnectingLine);
            }
            // Right-side labels start at the computed point and left-side labels end there; both
            // are centered vertically on it.
            rect.left = IsRightArea(linePoints[0]) ? lastPoint._x : lastPoint._x - rect.width;
            rect.top = lastPoint._y - rect.height / 2;
        }

        /// <summary>
        /// Builds line points before UpdateLayout, because UpdateLayout sizes the rectangle only
        /// when all three points exist.
        /// </summary>
        private void RefreshWidth(IRender render, IRenderContext context, List<IRoundLayoutDataLabelForPieView> labels)
        {
            labels.ForEach(item =>
            {
                RefreshUnit(item, item._radialBarPointView());
                UpdateLayout(render, item);
            });
        }

        private void RefreshUnit(IRoundLayoutDataLabelForPieView item, IBarRadialCartesianPointView pointView)
        {
            IDonutShape donutShape = pointView._calculateDonutShapeInfo(
                    pointView._getCenter().x,
                    pointView._getCenter().y,
                    pointView._getRadius(),
                    pointView._getInnerRadius(),
                    pointView._getStartAngle(),
                    pointView._getSweepAngle());
            // Mid-angle of the slice, so the line leaves from the middle of its outer arc.
            double angle = donutShape.startAngle + (donutShape.sweepAngle / 2);
            IPoint donutCenter = donutShape.center;
            double radius = donutShape.radius;
            // Point 0 of the line, on the slice's outer arc at the mid-angle.
            IPoint endLinePoint = DrawingFactory.buildPoint(
                            donutCenter.x + TsMath.Cos(angle) * radius,
                            donutCenter.y + TsMath.Sin(angle) * radius);
            // Point 1, the elbow, on a circle of radius commonChartInnerRadius + length around the
            // polar center. For example, angle 0, commonChartInnerRadius 100 and length 90 put it
            // 190 to the right of center.
            IPoint startLinePoint = DrawingFactory.buildPoint(
                            centerOfPolarCoordinateSystem.x + TsMath.Cos(angle) * (commonChartInnerRadius + length),
                            centerOfPolarCoordinateSystem.y + TsMath.Sin(angle) * (commonChartInnerRadius + length)
                        );
            // Point 2 lies length2 to the side of the elbow. Continuing that example with the
            // default 90, it sits 280 right of center.
            IPoint middleLinePoint = IsRightArea(endLinePoint)
                ? DrawingFactory.buildPoint(
                    startLinePoint.x + length2,
                    startLinePoint.y
                )
                : DrawingFactory.buildPoint(
                    startLinePoint.x - length2,
                    startLinePoint.y
                );

            item.linePoints = new List<IPoint>
            {
                endLinePoint,
                startLinePoint,
                middleLinePoint,
            };
        }

        /// <summary>
        /// The label is refreshed first so _getSize reflects its current content, then its
        /// rectangle is sized and placed beside line point 2.
        /// </summary>
        private void UpdateLayout(IRender render, IRoundLayoutDataLabelForPieView roundLayoutDataLabelView)
        {
            roundLayoutDataLabelView._refresh(render);
            if (roundLayoutDataLabelView.linePoints != null && roundLayoutDataLabelView.linePoints.Count == 3)
            {
                IRectangle rect = roundLayoutDataLabelView._getRectangle();
                ISize labelSize = roundLayoutDataLabelView._getSize();
                rect.left = IsRightArea(roundLayoutDataLabelView.linePoints[0]) ? roundLayoutDataLabelView.linePoints[2].x : roundLayoutDataLabelView.linePoints[2].x - labelSize.width;
                rect.top = roundLayoutDataLabelView.linePoints[2].y - labelSize.height / 2;
                rect.width = labelSize.width;
                rect.height = labelSize.height;
            }
        }
        /// <summary>
        /// If any label is at least as tall as the plot, stacking cannot fit, so rectangles keep
        /// their positions from UpdateLayout.
        /// </summary>
        private void AvoidCollide(IRender render, IRenderContext context, List<IRoundLayoutDataLabelForPieView> labels)
        {
            double maxlabelHeight = 0;
            labels.ForEach(item =>
            {
                maxlabelHeight = TsMath.Max(item._getSize().height, maxlabelHeight);
            });
            if (maxlabelHeight >= plotView._rectangle().height)
            {
                return;
            }
            List<IRoundLayoutDataLabelForPieView> leftLabels = new List<IRoundLayoutDataLabelForPieView>();
            List<IRoundLayoutDataLabelForPieView> rightLabels = new List<IRoundLayoutDataLabelForPieView>();
            // Sides are chosen by the slice-edge point, so each column is resolved on its own.
            labels.ForEach(item =>
            {
                if (IsRightArea(item.linePoints[0]))
                {
                    rightLabels.push(item);
                }
                else
                {
                    leftLabels.push(item);
                }
            });
            AvoidCollideForSiders(render, context, rightLabels);
            AvoidCollideForSiders(render, context, leftLabels);
        }

        /// <summary>
        /// Stacks one column of labels vertically within the plot rectangle, then realigns their
        /// leader lines to the new positions.
        /// </summary>
        private void AvoidCollideForSiders(IRender render, IRenderContext context, List<IRoundLayoutDataLabelForPieView> siderLabels)
        {
            if (siderLabels.Count == 0) { return; }
            bool isRightArea = IsRightArea(siderLabels[0].linePoints[0]);
            // Sorting by elbow height makes list order equal top-to-bottom order, which the passes
            // below and LayoutCenterLinePoint rely on.
            siderLabels.sort((a, b) =>
            {
                return a.linePoints[1].y - b.linePoints[1].y;
            });
            double minTop = plotView._rectangle().top;
            double offset = 0;
            double bottomDisparity;
            List<double> disparities = new List<double>();
            // Downward pass: each rectangle is moved down to start no higher than the previous
            // bottom, with the first bounded by the plot top. Offset totals how far labels were
            // pushed.
            for (int i = 0; i < siderLabels.Count; i++)

            {
                IRectangle rectI = siderLabels[i]._getRectangle();
                if (rectI.top < minTop)
                {
                    bottomDisparity = minTop - rectI.top;
                    offset += bottomDisparity;
                    disparities.push(bottomDisparity);
                    rectI.top = minTop;
                }
                else
                {
                    disparities.push(0);
                }
                minTop = rectI.bottom;
            }

            // After the pass the last label is lowest, so its bottom shows how far the column
            // overflows the plot.
            double maxBottom = siderLabels[siderLabels.Count - 1]._getRectangle().bottom;
            double heightOffset = maxBottom - plotView._rectangle().bottom;
            if (heightOffset > 0)
            {
                double maxHeight = 0;
                // Collects the free gaps: plot top to first label, then between neighbors.
                // maxHeight is their sum.
                bottomDisparity = siderLabels[0]._getRectangle().top - plotView._rectangle().top;
                disparities = new List<double>();
                disparities.push(bottomDisparity);
                maxHeight += bottomDisparity;
                for (int i = 0; i < siderLabels.Count - 1; i++)
                {
                    IRectangle pre = siderLabels[i]._getRectangle();
                    IRectangle next = siderLabels[i + 1]._getRectangle();
                    if (next.top > pre.bottom)
                    {
                        bottomDisparity = next.top - pre.bottom;
                        disparities.push(bottomDisparity);
                        maxHeight += bottomDisparity;
                    }
                    else
                    {
                        disparities.push(0);
                    }
                }
                if (maxHeight > 0 && heightOffset <= maxHeight)
                {
                    // If the gaps can absorb the overflow, each gap is scaled by the same ratio.
                    // For example, gaps 20, 0 and 30 with overflow 10 give ratio 0.8, so the gaps
                    // become 16, 0 and 24.
                    double ratioOfMax = 1 - (heightOffset / maxHeight);
                    var top = plotView._rectangle().top;
                    for (int i = 0; i < siderLabels.Count; i++)
                    {
                        siderLabels[i]._getRectangle().top = top + disparities[i] * ratioOfMax;
                        top = siderLabels[i]._getRectangle().bottom;
                    }
                }
                else
                {
                    // Otherwise all gaps are removed and the remaining overflow is shared as equal
                    // overlaps. For example, overflow 40 with gaps of 10 over three labels gives
                    // an overlap of 15 per pair.
                    var averageHeight = (heightOffset - maxHeight) / (siderLabels.Count - 1);
                    siderLabels[0]._getRectangle().top = plotView._rectangle().top;
                    for (int i = 1; i < siderLabels.Count; i++)
                    {
                        siderLabels[i]._getRectangle().top = siderLabels[i - 1]._getRectangle().bottom - averageHeight;
                    }
                }
            }
            // Makes the horizontal segment follow the moved rectangle by putting the end point and
            // elbow at its vertical middle.
            siderLabels.ForEach(item =>
            {
                item.linePoints[2].y = item._getRectangle().top + item._getRectangle().height / 2;
                item.linePoints[1].y = item.linePoints[2].y;
            });
            // Only when labels were pushed does the elbow x change, so the leader lines stay on an
            // elliptical arc instead of crossing.
            if (offset > 0)
            {
                List<IRoundLayoutDataLabelForPieView> topLabels = new List<IRoundLayoutDataLabelForPieView>();
                List<IRoundLayoutDataLabelForPieView> bottomLabels = new List<IRoundLayoutDataLabelForPieView>();
                siderLabels.ForEach(item =>
                {
                    if (item.linePoints[1].y < centerOfPolarCoordinateSystem.y)
                    {
                        topLabels.push(item);
                    }
                    else
                    {
                        bottomLabels.push(item);
                    }
                });
                LayoutCenterLinePoint(topLabels);
                LayoutCenterLinePoint(bottomLabels);
            }
            // Final rectangle placement from point 2 for each label, on the column's side.
            siderLabels.ForEach(item =>
            {
                if (isRightArea)
                {
                    item._getRectangle().left = item.linePoints[2].x;
                }
                else
                {
                    item._getRectangle().left = item.linePoints[2].x - item._getRectangle().width;
                }
                item._getRectangle().top = item.linePoints[2].y - item._getRectangle().height / 2;
            });
        }
        /// <summary>
        /// Moves the elbows of one half-column onto an ellipse around the polar center, keeping
        /// each horizontal segment's length. It expects labels sorted top to bottom.
        /// </summary>
        private void LayoutCenterLinePoint(List<IRoundLayoutDataLabelForPieView> labels)
        {
            if (labels.Count == 0) { return; }
            var firstPoint = labels[0].linePoints[1];
            var lastPoint = labels[labels.Count - 1].linePoints[1];
            bool isTop = labels[0].linePoints[1].y < centerOfPolarCoordinateSystem.y;
            // The elbow circle's radius serves as the ellipse's horizontal semi-axis.
            double diff = commonChartInnerRadius + length;
            bool isRightArea = IsRightArea(labels[0].linePoints[0]);
            // Vertical semi-axis: the outermost elbow's distance from center, but never less than
            // diff, so the arc is at least a circle.
            var changeY = isTop ? TsMath.Max(centerOfPolarCoordinateSystem.y - firstPoint.y, diff) : TsMath.Max(lastPoint.y - centerOfPolarCoordinateSystem.y, diff);
            // Keeps every elbow on the inner side of the outermost one.
            if (isTop)
            {
                var topValue = firstPoint.y;
                for (int i = 0; i < labels.Count; i++)
                {
                    if (labels[i].linePoints[1].y < topValue)
                    {
                        labels[i].linePoints[1].y = topValue;
                    }
                }
            }
            else
            {
                var bottomValue = lastPoint.y;
                for (int i = 0; i < labels.Count; i++)
                {
                    if (labels[i].linePoints[1].y > bottomValue)
                    {
                        labels[i].linePoints[1].y = bottomValue;
                    }
                }
            }

            for (int i = 0; i < labels.Count; i++)
            {
                var item = labels[i];
                // Signed segment length, negative on the left side, reapplied after the elbow
                // moves.
                var lineLength = item.linePoints[2].x - item.linePoints[1].x;
                var distanceY = centerOfPolarCoordinateSystem.y - item.linePoints[1].y;
                // Ellipse x for the elbow's height. For example, diff 190, changeY 190 and a
                // height of 114 give sqrt(1 − 0.36) × 190 = 152.
                var xValue = TsMath.Sqrt((1 - (distanceY * distanceY / (changeY * changeY))) * diff * diff);
                if (isRightArea)
                {
                    item.linePoints[1].x = centerOfPolarCoordinateSystem.x + xValue;
                }
                else
                {
                    item.linePoints[1].x = centerOfPolarCoordinateSystem.x - xValue;
                }
                // The outermost label's elbow is not allowed to sit nearer the vertical center
                // line than its slice-edge point.
                if (isTop)
                {
                    if (i == 0)
                    {
                        if (isRightArea && item.linePoints[1].x < item.linePoints[0].x)
                        {
                            item.linePoints[1].x = item.linePoints[0].x;
                        }
                        else if (!isRightArea && item.linePoints[1].x > item.linePoints[0].x)
                        {
                            item.linePoints[1].x = item.linePoints[0].x;
                        }
                    }
                }
                else
                {
                    if (i == labels.Count - 1)
                    {
                        if (isRightArea && item.linePoints[1].x < item.linePoints[0].x)
                        {
                            item.linePoints[1].x = item.linePoints[0].x;
                        }
                        else if (!isRightArea && item.linePoints[1].x > item.linePoints[0].x)
                        {
                            item.linePoints[1].x = item.linePoints[0].x;
                        }
                    }
                }
                item.linePoints[2].x = item.linePoints[1].x + lineLength;
                // Left is set from point 2 for both sides. The caller's final pass then recomputes
                // it for left-side labels.
                item._getRectangle().left = item.linePoints[2].x;
            }
        }
    }
}
