/*
 * Geometry helpers for chart layout: point rotation, inclusive range and angle tests, and hit
 * tests between polylines and rotated rectangles. A polyline segment wider than 1 is turned into a
 * rotated rectangle whose center is the segment midpoint, whose length is the segment length and
 * whose height is the line width. Thin segments are tested with orientation (cross product) checks
 * or against an axis-aligned copy of the rectangle. __isLinesIntersect and
 * _isRectangleShapeIntersectsWithLines are the entry points that choose between these paths by
 * line width; _Location is a plain holder for a point, radius and angle.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LayoutHelper
    {

        /// <summary>
        /// Translates the point so the pivot (cx, cy) is the origin, rotates it, then translates
        /// back. For example, (2, 1) about (1, 1) by π/2 gives (1, 2).
        /// </summary>
        public static IPoint rotatePoint(double x, double y, double cx, double cy, double radians)
        {
            var safePoint = rotate(x - cx, y - cy, radians);
            return DrawingFactory.buildPoint(safePoint.x + cx, safePoint.y + cy);
        }

        /// <summary>
        /// Applies the standard 2D rotation matrix about the origin, so (1, 0) by π/2 becomes (0,
        /// 1). A positive angle turns from +x toward +y.
        /// </summary>
        private static IPoint rotate(double x, double y, double radians)
        {
            double sin = Math.sin(radians);
            double cos = Math.cos(radians);
            return DrawingFactory.buildPoint(x * cos - y * sin, x * sin + y * cos);
        }

        /// <summary>
        /// Inclusive test that does not care about bound order: isBetween(5, 10, 0) is true, and a
        /// value equal to either bound also counts.
        /// </summary>
        public static bool isBetween(double value, double bound1, double bound2)
        {
            if (bound1 <= value && value <= bound2)
            {
                return true;
            }
            if (bound1 >= value && value >= bound2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// atan2 returns an angle in (-π, π]; negative results are shifted up by _Utility._PI2 so
        /// callers can compare against non-negative angle ranges.
        /// </summary>
        public static double __getAngleByPoints(IPoint targetPoint, IPoint basePoint)
        {
            double angle = Math.atan2(targetPoint.y - basePoint.y, targetPoint.x - basePoint.x);
            if (angle < 0)
            {
                angle += _Utility._PI2;
            }
            return angle;
        }

        /// <summary>
        /// Also tries the angle shifted by plus and minus _Utility._PI2, so an angle still matches
        /// a range that is written on the other side of the wrap point.
        /// </summary>
        public static bool __isFitAngle(double angle, double lowBound, double upperBound)
        {
            if (isBetween(angle, lowBound, upperBound) == true)
            {
                return true;
            }
            if (isBetween(angle + _Utility._PI2, lowBound, upperBound) == true)
            {
                return true;
            }
            if (isBetween(angle - _Utility._PI2, lowBound, upperBound) == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Packs length, direction angle and midpoint into an untyped list; __getRotatedRectangle
        /// reads them back by index (0, 1, 2) with casts, so the order must stay the same.
        /// </summary>
        private static List<object> __getArrow(IPoint point1, IPoint point2)
        {
            double x1 = point1.x;
            double y1 = point1.y;
            double x2 = point2.x;
            double y2 = point2.y;
            double length = _lineSpace(point1, point2);
            double arrowAngle = Math.atan2(y2 - y1, x2 - x1);
            var safePoint = DrawingFactory.buildPoint((x1 + x2) / 2, (y1 + y2) / 2);
            return new List<object> { length, arrowAngle, safePoint };
        }

        /// <summary>
        /// Passes the segment midpoint, its length as the first size, the line width as the second
        /// and the segment direction as the rotation to _RectangleShape.
        /// </summary>
        private static _RectangleShape __getRotatedRectangle(IPoint p1, IPoint p2, double lineWidth)
        {
            var arrowProperty = _LayoutHelper.__getArrow(p1, p2);
            double rotateAngle = (double)ArrayExtension.get(arrowProperty, 1);
            double length = (double)ArrayExtension.get(arrowProperty, 0);
            var safePoint = (IPoint)ArrayExtension.get(arrowProperty, 2);
            return new _RectangleShape(safePoint.x, safePoint.y, length, lineWidth, rotateAngle);
        }

        /// <summary>
        /// Returns false for a null list or one with fewer than two points. With no segment to
        /// test, there is nothing to intersect.
        /// </summary>
        public static bool _isRectangleShapeIntersectsWithLines(_RectangleShape rotatedRectangle, List<IPoint> points, double lineWidth)
        {
            if (points != null && points.Count > 1)
            {
                int count = points.Count - 1;
                // if lineWidth is lower than 1, Rotated recangle can not intersect with points. So need judge differently.
                if (lineWidth > 1)
                {
                    for (var i = 0; i < count; i++)
                    {
                        // Each wide segment becomes its own rotated rectangle, and the first
                        // overlap found ends the search.
                        var rotatedRectangle2 = __getRotatedRectangle(ArrayExtension.get(points, i), ArrayExtension.get(points, i + 1), lineWidth);
                        if (_ShapeUtil._whetherIntersect(rotatedRectangle, rotatedRectangle2))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                else
                {
                    return __isRotatedRectangleIntersectsWithLines(rotatedRectangle, points);
                }
            }
            return false;
        }

        private static bool __isRotatedRectangleIntersectsWithLines(_RectangleShape shape, List<IPoint> points)
        {
            if (points != null && points.Count > 1)
            {
                // Rotating every point by the negative shape angle around the shape center puts
                // the points in the rectangle's own frame, where the rectangle is axis-aligned and
                // edge tests reduce to comparisons.
                var safePoints = ArrayExtension.map(points, (point => { return _LayoutHelper.rotatePoint(point.x, point.y, shape.center.x, shape.center.y, -shape.angle); }));
                var count = safePoints.Count - 1;
                var center = shape.center;
                var width = shape.size.width;
                var height = shape.size.height;
                // The rectangle is rebuilt from center and size in that unrotated frame. Its top
                // is center.y - height / 2 and its bottom is center.y + height / 2.
                var rectangle = DrawingFactory.buildRectangle(
                    center.x - width / 2,
                    center.y - height / 2,
                    width,
                    height);
                for (var i = 0; i < count; i++)
                {
                    if (__isSegmentOfLineIntersectsWithRectangle(rectangle, ArrayExtension.get(safePoints, i), ArrayExtension.get(safePoints, i + 1)) == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the segment against the rectangle edges. bt and at are the start and end y, lr
        /// and rr the start and end x. k1 and k2 tell whether the top or bottom edge's y lies
        /// within the segment's y span, and f1 and f3 tell whether the left or right edge's x lies
        /// within its x span.
        /// </summary>
        private static bool __isSegmentOfLineIntersectsWithRectangle(IRectangle rectangle, IPoint start, IPoint end)
        {
            var top = rectangle.top;
            var left = rectangle.left;
            var right = rectangle.right;
            var bottom = rectangle.bottom;
            var bt = start.y;
            var tb = top;
            var lr = start.x;
            var rr = end.x;
            var dx = rr - lr;
            var at = end.y;
            var k1 = isBetween(tb, bt, at);
            var k2 = isBetween(bottom, bt, at);
            if (dx == 0)//x轴方向的判断
            {
                if (isBetween(lr, left, right) && (k1 || k2))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // dx is known to be non-zero from here on, so the divisions by (rr - lr) below are
            // defined.
            var dy = at - bt;
            var f1 = isBetween(left, lr, rr);
            var f3 = isBetween(right, lr, rr);
            if (dy == 0)//y轴方向判断
            {
                if (isBetween(bt, tb, bottom) && (f1 || f3))
                {
                    return true;
                }
                return false;
            }
            // Finds the segment's y where it crosses the left edge, or the right edge if only that
            // one is spanned, and checks that y lies between top and bottom.
            if (f1 || f3)
            {
                // Worked case: start (0, 0), end (10, 10), left 4, right 6, top 2, bottom 8. Then
                // t = 4, a = 10 * 4 / 10 = 4, and bt + a = 4 falls within [2, 8], so the result is
                // true.
                var t = f1 ? left : right;
                var a = dy * (t - lr) / (rr - lr);
                if (isBetween(bt + a, tb, bottom))
                {
                    return true;
                }
                if (f1 && f3)
                {
                    t = right;
                    a = dy * (t - lr) / (rr - lr);
                    if (isBetween(bt + a, tb, bottom))
                    {
                        return true;
                    }
                }
            }
            // Same idea for the horizontal edges. It solves for the segment's x at the top or
            // bottom y and checks that x lies between left and right; dy is non-zero here.
            if (k1 || k2)
            {
                var x = ((k1 ? tb : bottom) - bt) * dx / dy + lr;
                if (isBetween(x, left, right)) return true;
                if (k1 && k2)
                {
                    x = (bottom - bt) * dx / dy + lr;
                    if (isBetween(x, left, right)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Segment counts are held in doubles. The post-decrement test requires at least one point
        /// and leaves count - 1 segments, so a list of one point runs no loop and yields false.
        /// </summary>
        public static bool __isLinesIntersect(List<IPoint> linePoints, double lineWidth, List<IPoint> linePoints2, double lineWidth2)
        {

            if (linePoints != null && linePoints2 != null)
            {
                double la = linePoints.Count;
                if (la-- > 0)
                {
                    double lb = linePoints2.Count;
                    if (lb-- > 0)
                    {
                        for (var i = 0; i < la; i++)
                        {
                            var linePoint11 = ArrayExtension.get(linePoints, i);
                            var linePoint12 = ArrayExtension.get(linePoints, i + 1);
                            for (var j = 0; j < lb; j++)
                            {
                                var linePoint21 = ArrayExtension.get(linePoints2, j);
                                var linePoint22 = ArrayExtension.get(linePoints2, j + 1);
                                // Every segment of the first polyline is tested against every
                                // segment of the second, giving count1 × count2 checks in the
                                // worst case.
                                var isLinesIntersect = _isTwoLineSegmentIntersect(linePoint11, linePoint12, lineWidth, linePoint21, linePoint22, lineWidth2);
                                if (isLinesIntersect)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Bounding-box check only; it is called only after direction has found the three points
        /// collinear, which makes it a true on-segment test.
        /// </summary>
        private static bool onSegment(IPoint p1, IPoint p2, IPoint p3)
        {
            if (isBetween(p2.x, p1.x, p3.x) && isBetween(p2.y, p1.y, p3.y))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sign of the cross product of p1→p2 and p2→p3: 0 means collinear, 1 positive and 2
        /// negative. For (0,0), (1,0), (1,1) the product is -1, giving 2.
        /// </summary>
        private static double direction(IPoint p1, IPoint p2, IPoint p3)
        {
            double product = (p2.y - p1.y) * (p3.x - p2.x) - (p2.x - p1.x) * (p3.y - p2.y);
            if (product == 0)
            {
                return 0;
            }
            return product > 0 ? 1 : 2;
        }

        public static bool isTwoLineIntersect(IPoint line1Point1, IPoint line1Point2, IPoint line2Point1, IPoint line2Point2)
        {
            double dir1 = direction(line1Point1, line1Point2, line2Point1);
            double dir2 = direction(line1Point1, line1Point2, line2Point2);
            double dir3 = direction(line2Point1, line2Point2, line1Point1);
            double dir4 = direction(line2Point1, line2Point2, line1Point2);

            // Each segment's endpoints fall on opposite sides of the other's line, so they cross.
            if (dir1 != dir2 && dir3 != dir4)
            {
                return true;
            }

            // Collinear cases are checked one by one, so touching endpoints and overlapping
            // collinear segments count as intersecting.
            if (dir1 == 0 && onSegment(line1Point1, line2Point1, line1Point2))
            {
                return true;
            }
            if (dir2 == 0 && onSegment(line1Point1, line2Point2, line1Point2))
            {
                return true;
            }
            if (dir3 == 0 && onSegment(line2Point1, line1Point1, line2Point2))
            {
                return true;
            }
            if (dir4 == 0 && onSegment(line2Point1, line1Point2, line2Point2))
            {
                return true;
            }
            return false;
        }

        private static bool _isTwoLineSegmentIntersect(IPoint line1Point1, IPoint line1Point2, double lineWidth1, IPoint line2Point1, IPoint line2Point2, double lineWidth2)
        {
            if (lineWidth1 <= 1 && lineWidth2 <= 1)
            {
                return _LayoutHelper.isTwoLineIntersect(line1Point1, line1Point2, line2Point1, line2Point2);
            }
            else if (lineWidth1 > 1)
            {
                return _isRectangleShapeIntersectsWithLines(_LayoutHelper.__getRotatedRectangle(line1Point1, line1Point2, lineWidth1), new List<IPoint> { line2Point1, line2Point2 }, lineWidth2);
            }
            else
            {
                return _isRectangleShapeIntersectsWithLines(_LayoutHelper.__getRotatedRectangle(line2Point1, line2Point2, lineWidth2), new List<IPoint> { line1Point1, line1Point2 }, lineWidth1);
            }
        }

        /// <summary>
        /// Euclidean distance; (0, 0) to (3, 4) gives 5.
        /// </summary>
        public static double _lineSpace(IPoint point1, IPoint point2)
        {
            return Math.sqrt((point1.x - point2.x) * (point1.x - point2.x) + (point1.y - point2.y) * (point1.y - point2.y));
        }

        /// <summary>
        /// success is true only for the Success code. The internal code is cast by numeric value to
        /// the public PositionLabelResultCode enum.
        /// </summary>
        public static _PositionLabelResult __getPositionlabelResult(_PositionLabelResultCode resultCode, bool canRetry = true)
        {
            return new _PositionLabelResult
            {
                success = resultCode == _PositionLabelResultCode.Success,
                resultCode = (PositionLabelResultCode)resultCode,
                canRetry = canRetry
            };
        }
    }

    /// <summary>
    /// Mutable holder with no validation; any point, radius or angle is stored as given.
    /// </summary>
    public class _Location
    {
        private IPoint _point;
        private double _radius;
        private double _angle;

        public IPoint point
        {
            get
            {
                return this._point;
            }
            set
            {
                this._point = value;
            }
        }
        public double radius
        {
            get
            {
                return this._radius;
            }
            set
            {
                this._radius = value;
            }
        }
        public double angle
        {
            get
            {
                return this._angle;
            }
            set
            {
                this._angle = value;
            }
        }
    }
}
