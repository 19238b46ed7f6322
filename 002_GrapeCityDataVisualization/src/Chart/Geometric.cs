/*
 * Provides 2D geometry helpers. They cover point-in-ellipse, point-in-rectangle and
 * point-in-polygon tests, distance from a point to a segment, angle range checks and
 * normalization, and an immutable vector type with a factory and helper methods. _pointInPolygon
 * first rejects points outside the bounding box built from _findMin and _findMax, then adds up
 * per-edge crossing values from _angleInPolygon. Every _Vector2d operation returns a new instance,
 * and _Vector2dUtility chains normalize, add and dot products to find end points and extreme
 * points. No state is shared, so the methods can be called in any order, but the list-based ones
 * throw RuntimeError when xs and ys differ in length.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _GeometricUtility
    {
        /// <summary>
        /// 判断某点是否在椭圆内部（这里不忽略边界上的点）
        /// </summary>
        /// <param name="cx">椭圆圆心的水平方向坐标</param>
        /// <param name="cy">椭圆圆心的垂直方向坐标</param>
        /// <param name="rx">椭圆横方向半径</param>
        /// <param name="ry">椭圆纵方向半径</param>
        /// <param name="px">判断点X</param>
        /// <param name="py">判断点Y</param>
        /// <returns></returns>
        public static bool _pointInEllipse(double cx, double cy, double rx, double ry, double px, double py)
        {
            // Compares the offset from the centre with the radii, so the ellipse is treated as
            // axis-aligned.
            double dx = px - cx, dy = py - cy;

            // Scales each offset by its radius and checks the sum against the unit circle. For
            // centre (0,0), rx=2, ry=1 and point (1,0.5), the sum is 1/4 + 0.25/1 = 0.5, which is
            // inside.
            return dx * dx / (rx * rx) + dy * dy / (ry * ry) <= 1;
        }

        /// <summary>
        /// Every edge is inclusive. A point at exactly left + width or top + height still counts as
        /// inside, and a negative width or height leaves no point inside.
        /// </summary>
        public static bool _pointInRectangle(double left, double top, double width, double height, double px, double py)
        {
            if (left <= px && top <= py && px <= left + width && py <= top + height)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses a ray cast to the right of the point, with signed crossings, so a nonzero total
        /// means inside. xs[k] and ys[k] together form vertex k.
        /// </summary>
        public static bool _pointInPolygon(List<double> xs, List<double> ys, double px, double py)
        {
            if (xs.Count != ys.Count)
            {
                throw new RuntimeError(ErrorCode._Chart_ParametersCheck);
            }

            // With empty lists the bounds stay at double.MaxValue and double.MinValue, so the
            // rectangle test below fails and the result is false.
            var left = _findMin(xs);
            var right = _findMax(xs);
            var top = _findMin(ys);
            var bottom = _findMax(ys);
            if (_pointInRectangle(left, top, right - left, bottom - top, px, py) == false)
            {
                return false;
            }

            double angleInPolygon = 0;
            int len = xs.Count;
            // Pairs each vertex i with its previous vertex j, starting from the last vertex, so
            // the closing edge is included. Each edge is passed in the order (vertex i, vertex j).
            for (int i = 0, j = len - 1; i < len; j = i++)
            {
                var x1 = xs.get(i);
                var y1 = ys.get(i);
                var x2 = xs.get(j);
                var y2 = ys.get(j);
                angleInPolygon += _GeometricUtility._angleInPolygon(x1, y1, x2, y2, px, py);
            }

            // For the square (0,0),(10,0),(10,10),(0,10) and point (5,5), only the edge from
            // (10,10) to (10,0) crosses to the right of the point and adds -1. The total is
            // nonzero, so the point is inside.
            return angleInPolygon != 0;
        }

        /// <summary>
        /// Returns the distance from (x0,y0) to the segment (x1,y1)-(x2,y2), not to the infinite
        /// line. a is the segment length, b the distance to endpoint 1 and c the distance to
        /// endpoint 2.
        /// </summary>
        public static double _pointToLine(double x1, double y1, double x2, double y2, double x0, double y0)
        {
            var space = 0.0;
            var a = Math.sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
            var b = Math.sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));
            var c = Math.sqrt((x2 - x0) * (x2 - x0) + (y2 - y0) * (y2 - y0));
            // An exact equality only catches points lying on the segment when the three lengths
            // add up without rounding.
            if (b + c == a)
            {
                space = 0;
                return space;
            }
            // A segment with almost no length is treated as the single point (x1,y1).
            if (a <= 0.000001)
            {
                space = b;
                return space;
            }
            // If the angle at endpoint 1 is right or obtuse, the nearest point is endpoint 1. For
            // segment (0,0)-(4,0) and point (-2,0): b=2, c=6, and 36 ≥ 16+4, so the result is b=2.
            if (c * c >= a * a + b * b)
            {
                space = b;
                return space;
            }
            // Mirrors the previous case for endpoint 2. Point (6,0) gives b=6, c=2, and 36 ≥ 16+4,
            // so the result is c=2.
            if (b * b >= a * a + c * c)
            {
                space = c;
                return space;
            }
            // Only acute triangles reach this point. For segment (0,0)-(4,0) and point (2,3),
            // b=c≈3.606, s≈6 and the height is 2*6/4 = 3.
            var p = (a + b + c) / 2;// 半周长
            var s = Math.sqrt(p * (p - a) * (p - b) * (p - c));// 海伦公式求面积
            space = 2 * s / a;// 返回点到线的距离（利用三角形面积公式求高）
            return space;
        }

        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        public static bool _isAngleInRange(double angle, double start, double end)
        {
            if (start < end)
            {
                return start <= angle && angle <= end;
            }
            else
            {
                // When start ≥ end the range wraps past zero, e.g. start 300 and end 30 accept 350
                // and 10 but reject 100. When start equals end, every angle passes.
                return start <= angle || angle <= end;
            }
        }
        /// <summary>
        /// 角度归一，归为0度～360度之间，接受负数输入
        /// </summary>
        /// <param name="radian"></param>
        /// <returns></returns>
        public static double _normalizeRadian(double radian)
        {
            // In C# the remainder keeps the sign of the dividend, so a negative input stays
            // negative here and has one period added. For example, -1 becomes _PI2 - 1.
            radian %= _Utility._PI2;
            if (radian < 0)
            {
                radian += _Utility._PI2;
            }
            return radian;
        }

        // priavte
        private static double _findMin(List<double> a)
        {
            // An empty list returns double.MaxValue. NaN entries never win the comparison and are
            // skipped.
            double c = double.MaxValue;
            for (int i = 0; i < a.Count; i++)
            {
                if (c > a.get(i))
                {
                    c = a.get(i);
                }
            }
            return c;
        }

        private static double _findMax(List<double> a)
        {
            // In C#, double.MinValue is the most negative double, not the smallest positive one.
            // An empty list returns it unchanged.
            double c = double.MinValue;
            for (int i = 0; i < a.Count; i++)
            {
                if (c < a.get(i))
                {
                    c = a.get(i);
                }
            }
            return c;
        }

        /// <summary>
        /// Returns the signed crossing value of the edge from (x,y) to (cx,cy) with the horizontal
        /// ray going right from (px,py): ±1 for a crossing, ±0.5 at an edge endpoint, and 0
        /// otherwise.
        /// </summary>
        private static double _angleInPolygon(double x, double y, double cx, double cy, double px, double py)
        {
            double dx3 = cx - x;
            double dy1 = y - py, dy2 = cy - py, dy3 = cy - y;
            // Equal offsets mean the edge is horizontal. It lies along the ray or parallel to it
            // and never counts as a crossing.
            if (dy2 == dy1)
            {
                return 0;
            }
            if ((dy1 * dy2) > 0)
            {
                //(px,py)不在射线上
                return 0;
            }

            // t is the fraction along the edge where it reaches y = py. Endpoints on opposite
            // sides give 0 < t < 1, and an endpoint exactly on the ray gives 0 or 1.
            var t = -dy1 / dy3;
            var x0 = t * dx3 + x;
            if (x0 - px <= 0)
            {
                //如果X0小于等于X,没有交点
                return 0;
            }

            // The sign depends on whether the edge runs toward larger or smaller y, so edges
            // crossed in opposite directions cancel out.
            var dir = y < cy ? 1 : -1;
            // A crossing at a shared vertex is split in half across the two edges that meet there.
            // They add up to one crossing when the boundary passes through, or cancel when it only
            // touches the ray.
            if (t == 0 || t == 1)
            {
                return 0.5 * dir;
            }
            return dir;
        }
    }

    /// <summary>
    /// 二维向量实现
    /// </summary>
    public class _Vector2d : IVector2d
    {
        /// <summary>
        /// 水平分量
        /// </summary>
        public double _x { get; private set; }
        /// <summary>
        /// 垂直分量
        /// </summary>
        public double _y { get; private set; }

        public _Vector2d(double x, double y)
        {
            _x = x;
            _y = y;
        }

        /// <summary>
        /// 计算向量的长度
        /// </summary>
        /// <returns></returns>
        public double _magnitude()
        {
            // Euclidean length, e.g. (3,4) gives 5.
            return Math.sqrt(_x * _x + _y * _y);
        }

        /// <summary>
        /// 向量加法
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public IVector2d _add(IVector2d v)
        {
            return new _Vector2d(_x + v._x, _y + v._y);
        }

        /// <summary>
        /// 向量减法
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public IVector2d _sub(IVector2d v)
        {
            return new _Vector2d(_x - v._x, _y - v._y);
        }

        /// <summary>
        /// 数乘
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public IVector2d _scalar(double n)
        {
            return new _Vector2d(_x * n, _y * n);
        }

        /// <summary>
        /// 计算向量点乘
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public double _dot(IVector2d v)
        {
            return this._x * v._x + this._y * v._y;
        }

        /// <summary>
        /// 计算向量叉乘
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public double _cross(IVector2d v)
        {
            // Returns the z component of the 3D cross product. Its sign tells which side of this
            // vector v lies on, and _perpendicular and _angle use that sign.
            return this._x * v._y - this._y * v._x;
        }

        /// <summary>
        /// 获取当前向量的单位向量。可指定一个长度，此时返回一个该向量方向的向量，长度等于给定长度
        /// </summary>
        /// <param name="magnitude"></param>
        /// <returns></returns>
        public IVector2d _normalize(double? magnitude = null)
        {
            // Without an argument, the result has length 1.
            if (magnitude == null)
            {
                magnitude = 1;
            }
            // A zero-length vector gives NaN components, because 0 times (magnitude / 0) is NaN in
            // double arithmetic.
            return _scalar((double)magnitude / this._magnitude());
        }
        
        /// <summary>
        /// 当前向量反向
        /// </summary>
        public IVector2d _reverse()
        {
            return new _Vector2d(-_x, -_y);
        }

        /// <summary>
        /// 获取当前向量的单位法向量
        /// 当isLeftHand不指定或指定为undefined时，返回方向取决于当前向量方向的单位法向量
        /// 当isLeftHand=true时，返回左法向量，即当前向量绕逆时针旋转90度后的单位向量
        /// 当isLeftHand=false时，返回右法向量，即当前向量绕顺时针旋转90度后的单位向量
        /// </summary>
        /// <param name="isLeftHand"></param>
        /// <returns></returns>
        public IVector2d _perpendicular(bool? isLeftHand = null)
        {
            // A zero vector, or one whose nonzero parts are all NaN, has no defined normal and
            // returns a zero vector.
            if ((_x == 0 || double.IsNaN(_x))
                && (_y == 0 || double.IsNaN(_y)))
            {
                return _Vector2dFactory._buildZeroVector();
            }
            // (-y, x) is perpendicular because its dot product with (x,y) is zero. Dividing
            // by the length makes this candidate a unit vector.
            var len = _magnitude();
            // A vector with x == 0 gets (1,0) directly. Otherwise the candidate has cross = len >
            // 0, e.g. (3,4) gives def (-0.8,0.6) with cross 5.
            var def = _x == 0 ? new _Vector2d(1, 0) : new _Vector2d(-_y / len, _x / len);
            //向量leftHand有better的方向
            var cross = _cross(def);
            // A null argument is handled the same as false. The result is flipped so its cross
            // product is ≥ 0 for false and ≤ 0 for true. So (3,4) returns (-0.8,0.6) for false and
            // (0.8,-0.6) for true, and (0,2) returns (-1,0) for false and (1,0) for true.
            if (isLeftHand == null || isLeftHand == false)
            {//右法向量
                if (cross < 0)
                {
                    return def._reverse();
                }
            }
            else
            {//左法向量
                if (cross > 0)
                {
                    return def._reverse();
                }
            }
            return def;
        }
        /// <summary>
        /// 计算当前向量与向量v的夹角，弧度制表示
        /// </summary>
        /// <param name="v"></param>
        /// <returns>结果区间为[0, 2π)</returns>
        public double _angle(IVector2d v)
        {
            // If either vector has zero length, the result is 0.
            var magnitude = _magnitude();
            if (magnitude == 0)
            {
                return 0;
            }
            var otherMagnitude = v._magnitude();
            if (otherMagnitude == 0)
            {
                return 0;
            }

            var epsilon = 0.000001;
            var cos = _dot(v) / magnitude / otherMagnitude;
            // Cosines within 1e-6 of 1 or -1 are snapped to exact angles, which also catches
            // rounding that lands just outside [-1, 1].
            if (Math.abs(cos - 1) < epsilon)
            {
                return 0;
            }
            if (Math.abs(cos + 1) < epsilon)
            {
                return Math.PI;
            }

            var acos = Math.acos(cos);
            // acos alone gives only [0, π]. A positive cross product maps the angle to 2π - acos.
            // For this=(1,0), v=(0,1) gives 3π/2 and v=(0,-1) gives π/2.
            if (_cross(v) > 0)
            {
                acos = Math.PI * 2 - acos;
            }
            return acos;
        }
    }


    /// <summary>
    /// 创建向量的工厂
    /// </summary>
    public class _Vector2dFactory
    {
        /// <summary>
        /// 创建向量
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static IVector2d _buildVector(double x, double y)
        {
            return new _Vector2d(x, y);
        }

        /// <summary>
        /// 创建零向量
        /// </summary>
        /// <returns></returns>
        public static IVector2d _buildZeroVector()
        {
            return new _Vector2d(0, 0);
        }

        /// <summary>
        /// 创建竖直向上（屏幕上 y 减小）的单位向量
        /// </summary>
        /// <returns></returns>
        public static IVector2d _buildVerticalVector()
        {
            // Points toward smaller y, which is upward on screen.
            return new _Vector2d(0, -1);
        }

        /// <summary>
        /// 创建水平的垂直分量为1的向量
        /// </summary>
        /// <returns></returns>
        public static IVector2d _buildHorizontalVector()
        {
            return new _Vector2d(1, 0);
        }

        /// <summary>
        /// 创建以（ax,ay)为起点, (bx,by)为终点的向量
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="ay"></param>
        /// <param name="bx"></param>
        /// <param name="by"></param>
        /// <returns></returns>
        public static IVector2d _buildVectorByTwoPoints(double ax, double ay, double bx, double by)
        {
            // Computes b - a, so the vector points from the first point to the second.
            return new _Vector2d(bx, by)._sub(new _Vector2d(ax, ay));
        }
    }


    /// <summary>
    /// Combines vector operations to locate points relative to a direction.
    /// </summary>
    public class _Vector2dUtility
    {
        /// <summary>
        /// 计算起点为(sx,sy），方向上为 direction，长度为distance的向量的终点
        /// </summary>
        /// <param name="sx"></param>
        /// <param name="sy"></param>
        /// <param name="direction"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public static IVector2d _endPoint(double sx, double sy, IVector2d direction, double distance)
        {
            // Scales the direction to length distance and adds the start point. Start (10,20),
            // direction (0,-1) and distance 5 give (10,15). A zero direction gives NaN components.
            return direction._normalize(distance)._add(_Vector2dFactory._buildVector(sx, sy));
        }

        /// <summary>
        /// 获取xs,ys为参数的一组点，按向量direction的方向最远的点
        /// </summary>
        /// <param name="xs"></param>
        /// <param name="ys"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static IVector2d _farthestPoint(List<double> xs, List<double> ys, IVector2d direction)
        {
            if (xs.Count != ys.Count)
            {
                throw new RuntimeError(ErrorCode._Chart_ParametersCheck);
            }

            // With empty lists, the zero vector is returned.
            IVector2d retPoint = _Vector2dFactory._buildZeroVector();
            var maxValue = double.MinValue;
            for (var i = 0; i < xs.Count; i++)
            {
                var point = _Vector2dFactory._buildVector(xs.get(i), ys.get(i));
                var dotProduct = direction._dot(point);
                // The dot product ranks each point by its projection onto the direction, scaled by
                // the direction's length, which does not change the order. Strict > keeps the
                // first of any tied points. For points (0,0),(3,1),(1,5) and direction (0,-1), the
                // dots are 0, -1 and -5, so (0,0) wins.
                if (dotProduct > maxValue)
                {
                    maxValue = dotProduct;
                    retPoint = point;
                }
            }
            return retPoint;
        }
    }
}
