/*
 * Geometry helpers for chart layout: rotating points, checking whether angles and values fall in
 * ranges, and detecting overlaps between segments, polylines and rotated rectangles. Thin lines
 * (width at most 1) are tested as bare segments with orientation tests. Wider lines are first
 * turned into rotated rectangles by __getDigonalShape and handed to _ShapeUtil._whetherIntersect
 * or to the segment-versus-rectangle path. That path rotates the line points by the negative of
 * the rectangle's angle around its center, so the rectangle can be checked as an axis-aligned box.
 * __getPositionlabelResult wraps a result code into a _PositionLabelResult.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LayoutHelper
    {
        /// <summary>
        /// Rotates (x, y) about the center (cx, cy) by moving it to the origin, rotating, and
        /// moving it back; e.g. (2, 1) around (1, 1) by a quarter turn ends near (1, 2), up to
        /// floating-point error.
        /// </summary>
        public static IPoint rotatePoint(double x, double y, double cx, double cy, double radians)
        {
            var result = _LayoutHelper.__rotatePoint(x - cx, y - cy, radians);
            return DrawingFactory.buildPoint(result.x + cx, result.y + cy);
        }

        /// <summary>
        /// Applies the standard 2D rotation matrix about the origin, so positive radians turn the
        /// +x axis toward +y.
        /// </summary>
        private static IPoint __rotatePoint(double x, double y, double radians)
        {
            double sin = Math.sin(radians);
            double cos = Math.cos(radians);
            return DrawingFactory.buildPoint(x * cos - y * sin, x * sin + y * cos);
        }

        /// <summary>
        /// Inclusive range test that accepts the bounds in either order, so isBetween(5, 10, 0) and
        /// isBetween(5, 0, 10) are both true and a value equal to a bound counts as inside.
        /// </summary>
        public static bool isBetween(double value, double bound1, double bound2)
        {
            if (bound1 <= value && bound2 >= value)
            {
                return true;
            }
            if (bound2 <= value && bound1 >= value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the direction from basePoint to targetPoint via atan2, whose result can be
        /// negative.
        /// </summary>
        public static double __getAngleByPoints(IPoint targetPoint, IPoint basePoint)
        {
            double angle = (double)Math.atan2(targetPoint.y - basePoint.y, targetPoint.x - basePoint.x);
            // Negative angles are shifted up by _Utility._PI2, so callers get a non-negative
            // angle.
            if (angle < 0.0)
            {
                angle += _Utility._PI2;
            }
            return angle;
        }

        /// <summary>
        /// Also tests the angle shifted by _Utility._PI2 in each direction, so a range whose bounds
        /// lie below zero or past one turn still matches an equivalent angle.
        /// </summary>
        public static bool __isFitAngle(double angle, double lowBound, double upperBound)
        {
            if (_LayoutHelper.isBetween(angle, lowBound, upperBound) ||
                _LayoutHelper.isBetween(angle + _Utility._PI2, lowBound, upperBound) ||
                _LayoutHelper.isBetween(angle - _Utility._PI2, lowBound, upperBound))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Packs [length, angle, midpoint] of the segment into an untyped list; the angle is
        /// atan2(p2.y - p1.y, p2.x - p1.x) despite the min/max names, e.g. (0,0) to (4,3) gives 5,
        /// about 0.6435 rad and (2, 1.5).
        /// </summary>
        static List<object> __getDigonalInfo(IPoint digonalPoint1, IPoint digonalPoint2)
        {
            double xMin = digonalPoint1.x;
            double yMax = digonalPoint1.y;
            double xMax = digonalPoint2.x;
            double yMin = digonalPoint2.y;

            return new List<object>(){
                _lineSpace(digonalPoint1, digonalPoint2),
                (double)Math.atan2(
                    yMin - yMax,
                    xMax - xMin
                ),
                DrawingFactory.buildPoint(
                    (xMin + xMax)/ 2.0,
                    (yMax + yMin)/ 2.0
                )
            };
        }

        /// <summary>
        /// Turns a thick segment into a rotated rectangle centered on its midpoint, as long as the
        /// segment, as tall as lineWidth and turned by the segment's angle; the list items are cast
        /// back in the order __getDigonalInfo stores them.
        /// </summary>
        static _RectangleShape __getDigonalShape(IPoint digonalPoint1, IPoint digonalPoint2, double lineWidth)
        {
            var digonalInfo = _LayoutHelper.__getDigonalInfo(digonalPoint1, digonalPoint2);
            double length = (double)ArrayExtension.get(digonalInfo, 0);
            double angle = (double)ArrayExtension.get(digonalInfo, 1);
            IPoint center = (IPoint)ArrayExtension.get(digonalInfo, 2);

            return new _RectangleShape(
                center.x,
                center.y,
                length,
                lineWidth,
                angle);
        }

        /// <summary>
        /// Null or single-point input has no segment and yields false.
        /// </summary>
        public static bool _isRectangleShapeIntersectsWithLines(_RectangleShape rotatedRectangle, List<IPoint> points, double lineWidth)
        {

            if (points != null && points.Count > 1)
            {
                // Widths up to 1 are treated as zero-thickness lines; wider lines make each
                // segment a rectangle and return on the first overlap.
                if (lineWidth <= 1)
                {
                    return _LayoutHelper.__isRectangleShapeIntersectsWithLines(rotatedRectangle, points);
                }
                else
                {
                    for (int i = 0, il = points.Count - 1; i < il; i++)
                    {
                        var rect = _LayoutHelper.__getDigonalShape(ArrayExtension.get(points, i), ArrayExtension.get(points, i + 1), lineWidth);
                        if (_ShapeUtil._whetherIntersect(rotatedRectangle, rect))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Works in the rectangle's own frame: rotating the line points by -shape.angle about
        /// shape.center makes the rectangle axis-aligned, so plain left/right/top/bottom
        /// comparisons apply.
        /// </summary>
        private static bool __isRectangleShapeIntersectsWithLines(_RectangleShape shape, List<IPoint> linePoints)
        {
            if (linePoints != null && linePoints.Count > 1)
            {
                var linePointsMap = ArrayExtension.map(linePoints, (point) =>
                {
                    return _LayoutHelper.rotatePoint(point.x, point.y, shape.center.x, shape.center.y, -shape.angle);
                });
                var rectCenter = shape.center;
                var rectSize = shape.size;
                // Builds the axis-aligned box from center and size, placing its corner half a
                // width and half a height from the center.
                var rect = DrawingFactory.buildRectangle(rectCenter.x - rectSize.width / 2.0, rectCenter.y - rectSize.height / 2.0, rectSize.width, rectSize.height);

                var linePointsMapLength = linePointsMap.Count - 1;

                for (var linePointsMapIndex = 0; linePointsMapIndex < linePointsMapLength; linePointsMapIndex += 1)
                {
                    if (_LayoutHelper.__isRectangleShapeIntersectsWithLine(rect, ArrayExtension.get(linePointsMap, linePointsMapIndex), ArrayExtension.get(linePointsMap, linePointsMapIndex + 1)))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks whether the segment reaches a box edge at a point inside the span of the other
        /// axis; the top/bottom order does not matter because isBetween accepts either order.
        /// </summary>
        private static bool __isRectangleShapeIntersectsWithLine(IRectangle rect, IPoint point1, IPoint point2)
        {
            var point1X = point1.x;
            var point1Y = point1.y;
            var point2X = point2.x;
            var point2Y = point2.y;
            var rectLeft = rect.left;
            var rectRight = rect.right;
            var rectTop = rect.top;
            var rectBottom = rect.bottom;
            var xOffset = point2X - point1X;
            var crossesTop = _LayoutHelper.isBetween(rectTop, point1Y, point2Y);
            var crossesBottom = _LayoutHelper.isBetween(rectBottom, point1Y, point2Y);

            // A vertical segment has no slope, so it hits only when its x lies within the box and
            // it spans the top or bottom edge.
            if (xOffset == 0.0)
            {
                if (_LayoutHelper.isBetween(point1X, rectLeft, rectRight))
                {
                    return crossesTop || crossesBottom;
                }
                return false;
            }

            var yOffset = point2Y - point1Y;
            var crossesLeft = _LayoutHelper.isBetween(rectLeft, point1X, point2X);
            var crossesRight = _LayoutHelper.isBetween(rectRight, point1X, point2X);

            // A horizontal segment likewise hits only when its y lies within the box and it spans
            // the left or right edge.
            if (yOffset == 0.0)
            {
                if (_LayoutHelper.isBetween(point1Y, rectTop, rectBottom))
                {
                    return crossesLeft || crossesRight;
                }
                return false;
            }

            if (crossesLeft || crossesRight)
            {
                // Finds the y offset where the line meets the crossed side edge from the slope;
                // for (0,0)-(4,4) with left 1 this is 4*(1-0)/4 = 1, so y = 1.
                var sideIntersection = yOffset * ((crossesLeft ? rectLeft : rectRight) - point1X) / (point2X - point1X);

                if (_LayoutHelper.isBetween(point1Y + sideIntersection, rectTop, rectBottom))
                {
                    return true;
                }

                // When the segment spans both sides, the left test alone may miss: with top 2 and
                // bottom 5, y = 1 fails at the left, but at right 3 the y is 3, which is inside.
                if (crossesLeft && crossesRight)
                {
                    var rightIntersection = yOffset * (rectRight - point1X) / (point2X - point1X);

                    if (_LayoutHelper.isBetween(point1Y + rightIntersection, rectTop, rectBottom))
                    {
                        return true;
                    }
                }
            }

            if (crossesTop || crossesBottom)
            {
                // Same test rotated a quarter turn: the x where the line meets the crossed top or
                // bottom edge is found from the inverse slope.
                var edgeIntersection = (crossesTop ? rectTop : rectBottom) - point1Y;
                if (_LayoutHelper.isBetween(edgeIntersection * xOffset / yOffset + point1X, rectLeft, rectRight))
                {
                    return true;
                }
                if (crossesTop && crossesBottom)
                {
                    var bottomIntersection = (rectBottom - point1Y) * xOffset / yOffset + point1X;
                    if (_LayoutHelper.isBetween(bottomIntersection, rectLeft, rectRight))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Compares every segment of the first polyline with every segment of the second and stops
        /// at the first hit; null lists give false and lists under two points form no segments.
        /// </summary>
        public static bool __isLinesIntersect(List<IPoint> linePoints, double lineWidth, List<IPoint> linePoints2, double lineWidth2)
        {
            if (linePoints != null && linePoints2 != null)
            {
                for (var linePoints1Index = 0; linePoints1Index < linePoints.Count - 1; linePoints1Index++)
                {
                    var linePoint1 = linePoints[linePoints1Index];
                    var linePoint2 = linePoints[linePoints1Index + 1];

                    for (var linePoints2Index = 0; linePoints2Index < linePoints2.Count - 1; linePoints2Index++)
                    {
                        var anotherLinePoint1 = linePoints2[linePoints2Index];
                        var anotherLinePoint2 = linePoints2[linePoints2Index + 1];

                        if (_LayoutHelper.__isDigonalIntersectsWithLine(linePoint1,
                            linePoint2,
                            lineWidth,
                            anotherLinePoint1,
                            anotherLinePoint2,
                            lineWidth2))
                        {
                            return true;
                        }
                    };
                }
            }

            return false;
        }

        /// <summary>
        /// True when center lies inside the inclusive bounding box of the two end points; used for
        /// collinear cases, where this means the point is on the segment.
        /// </summary>
        private static bool __isPointsSquare(IPoint linePoint1, IPoint center, IPoint linePoint2)
        {
            return _LayoutHelper.isBetween(center.x, linePoint1.x, linePoint2.x) &&
                _LayoutHelper.isBetween(center.y, linePoint1.y, linePoint2.y);
        }

        /// <summary>
        /// Sign of the cross product of (p2 - p1) and (p3 - p2): 0 for collinear, 1 for positive, 2
        /// for negative; e.g. (0,0), (1,0), (1,1) gives -1, so 2.
        /// </summary>
        static double __getDirection(IPoint linePoint1, IPoint linePoint2, IPoint linePoint3)
        {
            var value = (linePoint2.y - linePoint1.y) * (linePoint3.x - linePoint2.x) - (linePoint2.x - linePoint1.x) * (linePoint3.y - linePoint2.y);
            if (value == 0.0)
            {
                return 0.0;
            }
            return (value > 0.0) ? 1.0 : 2.0;
        }

        public static bool isTwoLineIntersect(IPoint line1Point1, IPoint line1Point2, IPoint line2Point1, IPoint line2Point2)
        {
            var d1 = _LayoutHelper.__getDirection(line1Point1, line1Point2, line2Point1);
            var d2 = _LayoutHelper.__getDirection(line1Point1, line1Point2, line2Point2);
            var d3 = _LayoutHelper.__getDirection(line2Point1, line2Point2, line1Point1);
            var d4 = _LayoutHelper.__getDirection(line2Point1, line2Point2, line1Point2);
            // Each segment's end points lie on different sides of, or one touches, the other
            // segment's line, so the segments cross.
            if (d1 != d2 && d3 != d4)
            {
                return true;
            }

            // The remaining checks catch collinear touching or overlap, where an end point of one
            // segment lies on the other.
            if (d1 == 0.0
                && _LayoutHelper.__isPointsSquare(line1Point1, line2Point1, line1Point2))
            {
                return true;
            }

            if (d2 == 0.0
                && _LayoutHelper.__isPointsSquare(line1Point1, line2Point2, line1Point2))
            {
                return true;
            }
            if (d3 == 0.0
                && _LayoutHelper.__isPointsSquare(line2Point1, line1Point1, line2Point2))
            {
                return true;
            }

            if (d4 == 0.0
                && _LayoutHelper.__isPointsSquare(line2Point1, line1Point2, line2Point2))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Picks the test by width: two thin lines use the orientation test, otherwise the first
        /// wide line becomes a rectangle, falling back to the second's rectangle, and the other
        /// line keeps its own width in _isRectangleShapeIntersectsWithLines.
        /// </summary>
        static bool __isDigonalIntersectsWithLine(IPoint digonalPoint1Line1, IPoint digonalPoint2Line1, double line1Width,
            IPoint linePoint1Line2, IPoint linePoint2Line2, double line2Width)
        {
            if (line1Width <= 1 && line2Width <= 1)
            {
                return _LayoutHelper.isTwoLineIntersect(digonalPoint1Line1, digonalPoint2Line1, linePoint1Line2, linePoint2Line2);
            }

            if (line1Width > 1)
            {
                _RectangleShape digonalShape = _LayoutHelper.__getDigonalShape(digonalPoint1Line1, digonalPoint2Line1, line1Width);
                return _LayoutHelper._isRectangleShapeIntersectsWithLines(digonalShape, new List<IPoint>() { linePoint1Line2, linePoint2Line2 }, line2Width);
            }

            _RectangleShape line2Shape = _LayoutHelper.__getDigonalShape(linePoint1Line2, linePoint2Line2, line2Width);
            return _LayoutHelper._isRectangleShapeIntersectsWithLines(line2Shape, new List<IPoint>() { digonalPoint1Line1, digonalPoint2Line1 }, line1Width);
        }

        /// <summary>
        /// Euclidean distance between the points; (0,0) and (3,4) give 5.
        /// </summary>
        public static double _lineSpace(IPoint point1, IPoint point2)
        {
            var pointX1 = point1.x;
            var pointY1 = point1.y;
            var pointX2 = point2.x;
            var pointY2 = point2.y;
            return (double)Math.sqrt(((pointX1 - pointX2) * (pointX1 - pointX2))
                    + ((pointY1 - pointY2) * (pointY1 - pointY2)));
        }

        /// <summary>
        /// success is true only when resultCode converts to 0; canRetry is true unless the caller
        /// says otherwise.
        /// </summary>
        public static _PositionLabelResult __getPositionlabelResult(_PositionLabelResultCode resultCode, bool canRetry = true)
        {
            return new _PositionLabelResult()
            {
                success = (int)resultCode == 0,
                resultCode = resultCode,
                canRetry = canRetry
            };
        }
    }
}
