/*
 * Geometry helpers for chart layout: rotating points, normalizing angles, and testing whether
 * polylines, drawn thin or with a stroke width, touch each other or a rotated rectangle. A segment
 * wider than 1 is turned into a rotated rectangle built from its midpoint, length, stroke width
 * and angle, and the rectangle-to-rectangle test is left to _ShapeUtil._whetherIntersect. A thin
 * polyline is tested against a rotated rectangle by rotating the polyline's points about the
 * rectangle's center by the negative of its angle, so the rectangle becomes axis-aligned, then
 * checking each segment against its edges. Thin-on-thin segments use cross-product orientation
 * signs. All members are static and share no state.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class LayoutHelper
    {
        /// <summary>
        /// Shifts the point so (cx, cy) is the origin, rotates it, then shifts it back; e.g. (2,1)
        /// about (1,1) by π/2 gives offset (1,0), rotated to (0,1), result (1,2).
        /// </summary>
        public static IPoint rotatePoint(double x, double y, double cx, double cy, double radians)
        {
            var point = __rotatePoint(x - cx, y - cy, radians);
            return DrawingFactory.buildPoint(point.x + cx, point.y + cy);
        }

        private static IPoint __rotatePoint(double x, double y, double radians)
        {
            var sin = GrapeCity.DataVisualization.TypeScript.Math.sin(radians);
            var cos = GrapeCity.DataVisualization.TypeScript.Math.cos(radians);
            // Standard rotation matrix about the origin: x' = x·cos − y·sin, y' = x·sin + y·cos.
            return DrawingFactory.buildPoint(x * cos - y * sin, x * sin + y * cos);
        }

        /// <summary>
        /// Inclusive range test that accepts the bounds in either order, so isBetween(5, 10, 0) is
        /// true through the second branch; a NaN value fails both branches and gives false.
        /// </summary>
        public static bool isBetween(double value, double bound1, double bound2)
        {
            if (bound1 <= value && bound2 >= value)
            {
                return true;
            }
            if (bound1 >= value && bound2 <= value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Angle of the vector from basePoint to targetPoint; atan2 gives (−π, π], and negative
        /// results are shifted up by _PI2 so callers get a non-negative angle.
        /// </summary>
        public static double __getAngleByPoints(IPoint targetPoint, IPoint basePoint)
        {
            var angle = GrapeCity.DataVisualization.TypeScript.Math.atan2((targetPoint.y - basePoint.y), (targetPoint.x - basePoint.x));
            if (angle < 0)
            {
                angle += GrapeCity.DataVisualization.Chart._Utility._PI2;
            }
            return angle;
        }

        /// <summary>
        /// Accepts the angle if it, or the angle shifted once by _PI2 in either direction, lies
        /// within the inclusive bounds, which lets a range crossing the wrap point still match;
        /// only one shift each way is tried.
        /// </summary>
        public static bool __isFitAngle(double angle, double lowBound, double upperBound)
        {
            if (!isBetween(angle, lowBound, upperBound))
            {
                if (!isBetween(angle + GrapeCity.DataVisualization.Chart._Utility._PI2, lowBound, upperBound))
                {
                    if (!isBetween(angle - GrapeCity.DataVisualization.Chart._Utility._PI2, lowBound, upperBound))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns an untyped list in fixed order: length, unnormalized atan2 angle in radians,
        /// midpoint; __buildRotatedRectangle reads it by index, so the order must stay in sync.
        /// </summary>
        private static System.Collections.Generic.List<object> __getLineInformationByPoints(IPoint startPoint, IPoint endPoint)
        {
            // x1
            var x1 = startPoint.x;
            // y1
            var y1 = startPoint.y;
            // x2
            var x2 = endPoint.x;
            // y2
            var y2 = endPoint.y;
            // lineSpace
            var space = _lineSpace(startPoint, endPoint);
            // angle
            double angle = GrapeCity.DataVisualization.TypeScript.Math.atan2((y2 - y1), (x2 - x1));
            // centerpoint
            var center = DrawingFactory.buildPoint((x1 + x2) / 2, (y1 + y2) / 2);
            return new System.Collections.Generic.List<object>
            {
                space,
                angle,
                center
            };
        }

        private static GrapeCity.DataVisualization.Chart._RectangleShape __buildRotatedRectangle(IPoint startPoint, IPoint endPoint, double width)
        {
            System.Collections.Generic.List<object> lineInformation = __getLineInformationByPoints(startPoint, endPoint);
            // The casts rely on the element order built above; reordering that list breaks these
            // casts at run time.
            var lineSpace = (double)lineInformation[(0)];
            var angle = (double)lineInformation[(1)];
            var center = (IPoint)lineInformation[(2)];
            // The rectangle is centered on the segment's midpoint and turned by the segment's
            // angle, with the segment length and the stroke width as its two sides.
            return new GrapeCity.DataVisualization.Chart._RectangleShape(center.x, center.y, lineSpace, width, angle);
        }

        /// <summary>
        /// Null or fewer than two points yields false; a stroke wider than 1 turns each segment
        /// into its own rotated rectangle, otherwise the polyline is treated as zero-width.
        /// </summary>
        public static bool _isRectangleShapeIntersectsWithLines(GrapeCity.DataVisualization.Chart._RectangleShape rotatedRectangle, System.Collections.Generic.List<IPoint> points, double lineWidth)
        {
            if (points != null && points.Count > 1)
            {
                // count
                var length = points.Count - 1;
                // A width of exactly 1 counts as thin and takes the else branch.
                if (lineWidth > 1)
                {
                    for (var i = 0; i < length; i += 1)
                    {
                        var rectangle = __buildRotatedRectangle(points[i], points[i + 1], lineWidth);
                        if (_ShapeUtil._whetherIntersect(rotatedRectangle, rectangle))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return __isLineIntersectWithRectangleShape(rotatedRectangle, points);
                }
            }
            return false;
        }

        /// <summary>
        /// Rotating the line points by −angle around the rectangle's center, instead of rotating
        /// the rectangle, lets the edge tests below work on a plain axis-aligned rectangle of the
        /// same size.
        /// </summary>
        private static bool __isLineIntersectWithRectangleShape(GrapeCity.DataVisualization.Chart._RectangleShape rotatedRectangle, System.Collections.Generic.List<IPoint> linePoints)
        {
            if (linePoints != null && linePoints.Count > 1)
            {
                var x = rotatedRectangle.center.x;
                var y = rotatedRectangle.center.y;
                var angle = rotatedRectangle.angle;
                var width = rotatedRectangle.size.width;
                var height = rotatedRectangle.size.height;
                // Axis-aligned rectangle in the rotated frame: its left is center.x − width/2 and
                // its top is center.y − height/2.
                var rectangle = DrawingFactory.buildRectangle(x - width / 2, y - height / 2, width, height);

                var points = GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<IPoint, IPoint>(linePoints, (it) =>
                {
                    // The center stays fixed under this rotation, so the rectangle built above
                    // keeps its place while the points move into its frame.
                    return GrapeCity.DataVisualization.Chart.LayoutHelper.rotatePoint(it.x, it.y, x, y, -angle);
                });
                var length = points.Count - 1;

                for (var i = 0; i < length; i += 1)
                {
                    if (__isSegmentIntersectWithRectangleShape(rectangle, points[i], points[i + 1]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks whether the segment reaches any edge of an axis-aligned rectangle by finding
        /// where it crosses each edge line it spans and checking that crossing lies within the
        /// rectangle's extent on the other axis.
        /// </summary>
        private static bool __isSegmentIntersectWithRectangleShape(GrapeCity.DataVisualization.Chart.IRectangle rectangle, IPoint point, IPoint segmentPoint)
        {
            var top = rectangle.top;
            var bottom = rectangle.bottom;
            var right = rectangle.right;
            var left = rectangle.left;
            var x1 = point.x;
            var y1 = point.y;
            var x2 = segmentPoint.x;
            var y2 = segmentPoint.y;
            var tempX = x2 - x1;
            // isSpanTop means the top edge's y lies between the endpoints' y values, so the
            // segment reaches that horizontal line somewhere.
            var isSpanTop = isBetween(top, y1, y2);
            var isSpanBottom = isBetween(bottom, y1, y2);
            // Vertical segment: no slope can be computed, so it hits only if its x lies within
            // [left, right] and it spans the top or bottom line.
            if (tempX == 0)
            {
                if (isBetween(x1, left, right))
                {
                    return isSpanTop || isSpanBottom;
                }
                return false;
            }
            var tempY = y2 - y1;
            var isSpanLeft = isBetween(left, x1, x2);
            var isSpanRight = isBetween(right, x1, x2);
            // Horizontal segment, handled separately to avoid dividing by tempY below.
            if (tempY == 0)
            {
                if (isBetween(y1, top, bottom))
                {
                    return isSpanLeft || isSpanRight;
                }
                return false;
            }
            if (isSpanLeft || isSpanRight)
            {
                // Rise from x1 to the spanned vertical edge by slope tempY/tempX; e.g. segment
                // (0,0)–(4,2) with left = 2 gives offsetY = 2·(2−0)/4 = 1, crossing at (2,1),
                // which is then checked against top..bottom.
                var offsetY = tempY * ((isSpanLeft ? left : right) - x1) / tempX;
                if (isBetween(y1 + offsetY, top, bottom))
                {
                    return true;
                }
                // When the segment spans both vertical edges and the left crossing missed, the
                // right crossing is tried too.
                if (isSpanLeft && isSpanRight)
                {
                    offsetY = tempY * (right - x1) / tempX;
                    if (isBetween(y1 + offsetY, top, bottom))
                    {
                        return true;
                    }
                }
            }
            if (isSpanTop || isSpanBottom)
            {
                // Solves the segment's line for x at the spanned horizontal edge: x = (edgeY −
                // y1)·tempX/tempY + x1.
                if (isBetween(((isSpanTop ? top : bottom) - y1) * tempX / tempY + x1, left, right))
                {
                    return true;
                }
                if (isSpanTop && isSpanBottom)
                {
                    if (isBetween((bottom - y1) * tempX / tempY + x1, left, right))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Compares every segment of the first polyline with every segment of the second, stopping
        /// at the first hit; a null list gives false and a list with fewer than two points has no
        /// segments.
        /// </summary>
        public static bool __isLinesIntersect(System.Collections.Generic.List<IPoint> linePoints, double lineWidth, System.Collections.Generic.List<IPoint> linePoints2, double lineWidth2)
        {
            // -- point 和 point2 中的线是否相交
            if (linePoints != null && linePoints2 != null)
            {
                // point length
                var pointLength = linePoints.Count;
                // point2 length
                var pointLength2 = linePoints2.Count;
                for (var pointIndex = 0; pointIndex < (pointLength - 1); pointIndex += 1)
                {
                    // 此点和下一个点组成的
                    var lPoint = linePoints[pointIndex]; var pPoint = linePoints[pointIndex + 1];
                    for (var pointIndex2 = 0; pointIndex2 < (pointLength2 - 1); pointIndex2 += 1)
                    {
                        // 此点和下一个点组成的
                        var lPoint2 = linePoints2[pointIndex2]; var pPoint2 = linePoints2[pointIndex2 + 1];
                        if (__isTwoLineIntersect(lPoint, pPoint, lineWidth, lPoint2, pPoint2, lineWidth2))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only a bounding-box test; callers use it only after the orientation test found the point
        /// collinear, where lying in the box means lying on the segment.
        /// </summary>
        private static bool __isPointInSegment(IPoint line_point_1, IPoint line_point_2, IPoint point)
        {
            // p1，p2 两点定义线段的两个端点，p P[x,y] 就是要求出个点是否在线上
            if (isBetween(point.x, line_point_1.x, line_point_2.x) && isBetween(point.y, line_point_1.y, line_point_2.y))
            {
                return true;
            }
            return false;
        }

        private static double __getPointDirection(IPoint start, IPoint end, IPoint point)
        {
            // Cross product of (end − start) and (point − end); its sign tells which side of the
            // line the point is on. E.g. start (0,0), end (2,0): point (1,1) gives −2 → −1, point
            // (1,−1) gives 2 → 1.
            var direction = (end.y - start.y) * (point.x - end.x) - (end.x - start.x) * (point.y - end.y);
            // 为0时三点共线
            if (direction == 0)
            {
                return 0;
            }
            return direction > 0 ? 1 : -1;
        }

        public static bool isTwoLineIntersect(IPoint line1Point1, IPoint line1Point2, IPoint line2Point1, IPoint line2Point2)
        {
            var d1 = __getPointDirection(line1Point1, line1Point2, line2Point1);
            var d2 = __getPointDirection(line1Point1, line1Point2, line2Point2);
            var d3 = __getPointDirection(line2Point1, line2Point2, line1Point1);
            var d4 = __getPointDirection(line2Point1, line2Point2, line1Point2);
            // 两条线段互相跨越则相交
            if (d1 != d2 && d3 != d4)
            {
                return true;
            }
            // Collinear cases: an endpoint on the other segment's line counts only if it also lies
            // within that segment, covering touching and overlapping segments.
            if (d1 == 0)
            {
                if (__isPointInSegment(line1Point1, line1Point2, line2Point1))
                {
                    return true;
                }
            }
            if (d2 == 0)
            {
                if (__isPointInSegment(line1Point1, line1Point2, line2Point2))
                {
                    return true;
                }
            }
            if (d3 == 0)
            {
                if (__isPointInSegment(line2Point1, line2Point2, line1Point1))
                {
                    return true;
                }
            }
            if (d4 == 0)
            {
                if (__isPointInSegment(line2Point1, line2Point2, line1Point2))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Two thin segments use the orientation test; otherwise the first wide segment becomes a
        /// rectangle and the other is passed with its own width, so two wide segments end up as a
        /// rectangle-to-rectangle test.
        /// </summary>
        private static bool __isTwoLineIntersect(IPoint line1Point1, IPoint line1Point2, double lineWidth1, IPoint line2Point1, IPoint line2Point2, double lineWidth2)
        {
            // - 如果两条线都是宽度为1的线
            if (lineWidth1 <= 1 && lineWidth2 <= 1)
            {
                return isTwoLineIntersect(line1Point1, line1Point2, line2Point1, line2Point2);
            }
            //  - 如果宽度大于1， 则用矩形面来判断
            else if (lineWidth1 > 1)
            {
                var infomation = __buildRotatedRectangle(line1Point1, line1Point2, lineWidth1);
                return _isRectangleShapeIntersectsWithLines(infomation, new System.Collections.Generic.List<IPoint>
                {
                    line2Point1,
                    line2Point2
                }, lineWidth2);
            }
            else
            {
                var infomation = __buildRotatedRectangle(line2Point1, line2Point2, lineWidth2);
                return _isRectangleShapeIntersectsWithLines(infomation, new System.Collections.Generic.List<IPoint>
                {
                    line1Point1,
                    line1Point2
                }, lineWidth1);
            }
        }

        /// <summary>
        /// Euclidean distance; e.g. (0,0) to (3,4) gives sqrt(9 + 16) = 5.
        /// </summary>
        public static double _lineSpace(IPoint point1, IPoint point2)
        {
            // x1
            double x1 = point1.x;
            // y1
            var y1 = point1.y;
            // x2
            var x2 = point2.x;
            // y2
            var y2 = point2.y;
            return GrapeCity.DataVisualization.TypeScript.Math.sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
        }

        /// <summary>
        /// success is true only when resultCode's integer value is 0; canRetry defaults to true
        /// when omitted.
        /// </summary>
        public static GrapeCity.DataVisualization.Chart._PositionLabelResult __getPositionlabelResult(GrapeCity.DataVisualization.Chart.PositionLabelResultCode resultCode, bool canRetry = true)
        {
            return new GrapeCity.DataVisualization.Chart._PositionLabelResult()
            {
                success = (int)resultCode == 0,
                resultCode = resultCode,
                canRetry = canRetry
            };
        }
    }
}
