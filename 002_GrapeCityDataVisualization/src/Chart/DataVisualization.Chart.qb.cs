/*
 * Tests whether a point lies inside an ellipse, a half-open rectangle or a polygon, measures a
 * point's distance to a segment, and checks or normalizes angles in radians, all through static
 * methods with no shared state. Polygon testing first rejects points outside the bounding box from
 * the private min and max helpers, then sums per-edge winding contributions. _Vector2d is an
 * immutable 2D vector whose operations each return a new instance; _Vector2dFactory builds common
 * vectors, and _Vector2dUtility uses them to project a point along a direction or to find the
 * point furthest along one.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Expression;
using System.Text.Json.Serialization;
using System.Linq;
namespace GrapeCity.DataVisualization.Chart {
    public class _GeometricUtility
    {
        /// <summary>
        /// Applies the ellipse equation with the boundary counted as inside: centre (0,0), radii 2
        /// and 1, point (1,0.5) gives 0.25+0.25=0.5, so true.
        /// </summary>
        public static bool _pointInEllipse(double cx, double cy, double rx, double ry, double px, double py)
        {
            var dx = px - cx;
            var dy = py - cy;
            return (dx * dx / (rx * rx) + dy * dy / (ry * ry) <= 1) == true;
        }

        /// <summary>
        /// Left and top edges are inclusive, right and bottom exclusive: with left 0 and width 10,
        /// px 10 is outside.
        /// </summary>
        public static bool _pointInRectangle(double left, double top, double width, double height, double px, double py)
        {
            return
                left <= px && px < left + width &&
                top <= py && py < top + height;
        }

        public static bool _pointInPolygon(List<double> xs, List<double> ys, double px, double py)
        {
            if (xs.Count != ys.Count)
            {
                throw new RuntimeError(ErrorCode.ARGUMENT_ERROR);
            }

            var left = _minArray(xs);
            var right = _maxArray(xs);
            var top = _minArray(ys);
            var bottom = _maxArray(ys);
            // Because the box test is half-open, points on the polygon's rightmost or bottommost
            // extent return false; empty lists give a negative-width box and also return false.
            if (_pointInRectangle(left, top, right - left, bottom - top, px, py) == false)
            {
                return false;
            }

            // winding number
            var winding = 0.0;
            var count = xs.Count;
            // j trails i and starts at the last vertex, so the closing edge from the last vertex
            // back to the first is included. For the square (0,0),(10,0),(10,10),(0,10) and point
            // (5,5), only the right edge crosses to the right of the point, adding 1, so the point
            // is inside.
            for (int i = 0, j = count - 1; i < count; j = i++)
            {
                var sx = xs[j];
                var ex = xs[i];
                var sy = ys[j];
                var ey = ys[i];
                winding += _windingPoint(sx, sy, ex, ey, px, py);
            }

            return (winding == 0) == false;
        }

        /// <summary>
        /// Returns the distance from (x0,y0) to the segment between (x1,y1) and (x2,y2), using the
        /// side lengths of the triangle they form.
        /// </summary>
        public static double _pointToLine(double x1, double y1, double x2, double y2, double x0, double y0)
        {
            var length1 = Math.sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
            var length2 = Math.sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));
            var length3 = Math.sqrt((x2 - x0) * (x2 - x0) + (y2 - y0) * (y2 - y0));
            if (length2 + length3 == length1)
            {
                return 0;
            }
            else if (length1 <= _Utility._NEAR_ZERO)
            {
                return length2;
            }
            else if (length2 * length2 >= length1 * length1 + length3 * length3)
            {
                return length3;
            }
            else if (length3 * length3 >= length1 * length1 + length2 * length2)
            {
                return length2;
            }
            else
            {
                // Otherwise the perpendicular foot lies on the segment, so Heron's formula gives
                // the area and the height is 2·area/base: for (0,0)-(4,0) and point (2,3),
                // p=2+√13, area 6, distance 12/4=3.
                var p = (length1 + length2 + length3) / 2;
                var s = Math.sqrt(p * (p - length1) * (p - length2) * (p - length3));
                return 2 * s / length1;
            }
        }

        public static bool _isAngleInRange(double angle, double start, double end)
        {
            if (start < end)
            {
                if (start <= angle)
                {
                    return (angle <= end) == true;
                }
                return false;
            }

            // Here the range wraps past zero, so the angle passes if it is at least start or at
            // most end: with start 5 and end 1, angles 6 and 0.5 pass and 3 fails. Start equal to
            // end accepts every angle.
            if ((start <= angle) == false)
            {
                return (angle <= end) == true;
            }
            return true;
        }

        public static double _normalizeRadian(double radian)
        {
            // C# % keeps the dividend's sign, so a negative remainder is lifted by one _PI2 into
            // [0, _PI2).
            radian %= _Utility._PI2;
            if (radian < 0)
            {
                radian += _Utility._PI2;
            }
            return radian;
        }

        static double _minArray(List<double> a)
        {
            // An empty list returns double.MaxValue unchanged; _maxArray likewise returns
            // double.MinValue.
            double value = double.MaxValue;
            for (int i = 0; i < a.Count; i++)
            {
                if (value > TypeScript.ArrayExtension.get(a, i))
                {
                    value = TypeScript.ArrayExtension.get(a, i);
                }
            }
            return value;
        }

        static double _maxArray(List<double> a)
        {
            double value = double.MinValue;
            for (int i = 0; i < a.Count; i++)
            {
                if (value < TypeScript.ArrayExtension.get(a, i))
                {
                    value = TypeScript.ArrayExtension.get(a, i);
                }
            }
            return value;
        }

        /// <summary>
        /// Returns this edge's contribution to the winding number for a ray from the point toward
        /// increasing x.
        /// </summary>
        static double _windingPoint(
            double sx, double sy,
            double ex, double ey,
            double px, double py)
        {
            if (sy == ey)
            {
                return 0;
            }

            // Both endpoints strictly above or strictly below py means the edge does not reach the
            // ray's height.
            if ((py - sy) * (py - ey) > 0)
            {
                return 0;
            }

            // t is the fraction along the edge where it reaches py; the crossing counts only if
            // its x lies strictly right of px.
            var t = (py - sy) / (ey - sy);
            if (t * (ex - sx) + sx <= px)
            {
                return 0;
            }

            // Upward edges add and downward edges subtract. A crossing exactly at a vertex (t of 0
            // or 1) counts half, so the two edges sharing that vertex together add one.
            var dir = sy < ey ? 1 : -1;
            switch (t)
            {
                case 0:
                    return dir * 0.5;
                case 1:
                    return dir * 0.5;
                default:
                    return dir;
            }
        }
    }

    public class _Vector2d : IVector2d
    {
        public _Vector2d(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public double _x { get; private set; }
        public double _y { get; private set; }

        public IVector2d _add(IVector2d v)
        {
            return new _Vector2d(_x + v._x, _y + v._y);
        }

        public IVector2d _sub(IVector2d v)
        {
            return new _Vector2d(_x - v._x, _y - v._y);
        }

        public double _magnitude()
        {
            return Math.sqrt(_x * _x + _y * _y);
        }

        public IVector2d _scalar(double n)
        {
            return new _Vector2d(_x * n, _y * n);
        }

        public double _dot(IVector2d v)
        {
            return _x * v._x + _y * v._y;
        }

        public double _cross(IVector2d v)
        {
            return _x * v._y - _y * v._x;
        }

        /// <summary>
        /// Scales the vector to the given length, 1 by default; a zero vector yields NaN
        /// components.
        /// </summary>
        public IVector2d _normalize(double? magnitude = null)
        {
            if (magnitude is null)
            {
                magnitude = 1;
            }

            return _scalar((double)(magnitude) / _magnitude());
        }

        public IVector2d _reverse()
        {
            return new _Vector2d(-_x, -_y);
        }

        /// <summary>
        /// Returns a unit perpendicular, or the zero vector when both components are zero or NaN.
        /// </summary>
        public IVector2d _perpendicular(bool? isLeftHand = null)
        {
            if (_x == 0 || Functions.isNaN(_x))
            {
                if (_y == 0 || Functions.isNaN(_y))
                {
                    return _Vector2dFactory._buildZeroVector();
                }
            }

            // (-y, x) always has a zero dot product with (x, y); divided by the length it is a unit vector.
            var length = _magnitude();
            var v = _x == 0 ? new _Vector2d(1, 0) : new _Vector2d(-_y / length, _x / length);
            var cross = _cross(v);
            // By default the result is flipped so its cross product with this vector is
            // non-negative; with isLeftHand true, so it is non-positive. For (3,4) the default
            // gives (-0.8,0.6) and left-hand gives (0.8,-0.6).
            if (isLeftHand is null || (bool)(isLeftHand) == false)
            {
                if (cross < 0)
                {
                    return v._reverse();
                }
            }
            else
            {
                if (cross > 0)
                {
                    return v._reverse();
                }
            }

            return v;
        }

        /// <summary>
        /// Returns an angle in [0, 2π) from this vector to v, or 0 when either has zero length.
        /// </summary>
        public double _angle(IVector2d v)
        {
            var a = _magnitude();
            var b = v._magnitude();
            if (a == 0 || b == 0)
            {
                return 0;
            }

            var error = _Utility._NEAR_ZERO;
            var angle = _dot(v) / a / b;
            // Cosines within _NEAR_ZERO of ±1 are snapped to 0 or π, so acos never receives a
            // value that rounding pushed outside [-1,1].
            if (Math.abs(angle - 1) < error)
            {
                return 0;
            }
            else if (Math.abs(angle + 1) < error)
            {
                return Math.PI;
            }

            var rad = Math.acos(angle);
            // acos covers only [0, π]; a positive cross product selects the other side. From
            // (1,0), v=(0,-1) gives π/2 and v=(0,1) gives 3π/2.
            if (_cross(v) > 0)
            {
                rad = Math.PI * 2 - rad;
            }

            return rad;
        }
    }

    public class _Vector2dFactory
    {
        public static IVector2d _buildVector(double x, double y)
        {
            return new _Vector2d(x, y);
        }

        public static IVector2d _buildZeroVector()
        {
            return new _Vector2d(0, 0);
        }

        public static IVector2d _buildVerticalVector()
        {
            return new _Vector2d(0, 1);
        }

        public static IVector2d _buildHorizontalVector()
        {
            return new _Vector2d(1, 0);
        }

        public static IVector2d _buildVectorByTwoPoints(
            double ax, double ay, double bx, double by)
        {
            return new _Vector2d(bx, by)._sub(new _Vector2d(ax, ay));
        }
    }

    public class _Vector2dUtility
    {
        /// <summary>
        /// Moves distance units from (sx,sy) along direction; a zero direction yields NaN
        /// coordinates.
        /// </summary>
        public static IVector2d _endPoint(
            double sx, double sy, IVector2d direction, double distance)
        {
            return direction
                ._normalize(distance)
                ._add(_Vector2dFactory._buildVector(sx, sy));
        }

        /// <summary>
        /// Returns the point with the largest dot product with direction, that is, furthest along
        /// it; only the ordering matters, so direction need not be unit length.
        /// </summary>
        public static IVector2d _farthestPoint(List<double> xs, List<double> ys, IVector2d direction)
        {
            switch (xs.Count == ys.Count)
            {
                case false:
                    throw new RuntimeError(ErrorCode.ARGUMENT_ERROR);
            }

            var maxDot = -double.MaxValue;
            var farthest = _Vector2dFactory._buildZeroVector();
            for (int i = 0; i < xs.Count; i++)
            {
                var v = _Vector2dFactory
                    ._buildVector(ArrayExtension.get(xs, i), ArrayExtension.get(ys, i));
                var dot = direction._dot(v);
                // The strict comparison keeps the first of tied points: direction (1,0) over
                // (1,5),(3,0),(3,2) returns (3,0). Empty lists return the zero vector.
                if ((dot > maxDot) == false)
                {
                    continue;
                }

                maxDot = dot;
                farthest = v;
            }

            return farthest;
        }
    }
}
