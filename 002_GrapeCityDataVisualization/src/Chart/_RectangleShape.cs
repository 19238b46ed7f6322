/*
 * Models a rectangle as a center, a size and a rotation angle in radians, and offers static
 * factories that place such a rectangle relative to a connecting point on its left, right, top or
 * bottom side. Each factory treats an angle whose sine or cosine is within
 * Constants.EPSILON_ORDINARY of zero as exactly 0 or ±π/2, and uses a simpler axis-only move for
 * it. The four corners are derived lazily: the constructor and _translate set a dirty flag, and
 * the corner and points getters run ensureVertexes, which rotates the half-size offsets around the
 * center with a Matrix. Intersection and containment tests build a _PolygonShape from those
 * corners, except that two unrotated rectangles use a plain rectangle test.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleShape : _BaseShape, IRectangleShape
    {
        /// <summary>
        /// Places a rectangle of the given size at angle (radians) relative to connectingPoint.
        /// With sin near zero (angle near 0 or π), the stored angle is 0 and the point is the
        /// middle of the left edge, so the center is half a width to the right. With cos near zero,
        /// the stored angle is ±π/2 by the sign of sin and the center is half a height to the
        /// right. Otherwise the code steps half the width along the angle direction, then half the
        /// height perpendicular to it.
        /// </summary>
        public static _RectangleShape _fromLeftConnectingPoint(IPoint connectingPoint, ISize size, double angle)
        {
            var sin = Math.sin(angle);
            if (Math.abs(sin) < Constants.EPSILON_ORDINARY)
            {
                var centerX = connectingPoint.x + size.width / 2;
                var center = DrawingFactory.buildPoint(centerX, connectingPoint.y);
                return new _RectangleShape(center.x, center.y, size.width, size.height, 0);
            }
            var cos = Math.cos(angle);
            if (Math.abs(cos) < Constants.EPSILON_ORDINARY)
            {
                var centerX = connectingPoint.x + size.height / 2;
                var center = DrawingFactory.buildPoint(centerX, connectingPoint.y);
                if (sin > 0)
                {
                    return new _RectangleShape(center.x, center.y, size.width, size.height, Math.PI / 2);
                }
                return new _RectangleShape(center.x, center.y, size.width, size.height, -Math.PI / 2);
            }
            // Example with sin > 0: angle π/6, size 20×10, point (0,0) gives intersection2 =
            // (8.66, 5) and center = (8.66 + 2.5, 5 − 4.33) = (11.16, 0.67).
            if (sin > 0)
            {
                var intersection2 = DrawingFactory.buildPoint(connectingPoint.x + size.width / 2 * cos, connectingPoint.y + size.width / 2 * sin);
                var center = DrawingFactory.buildPoint(intersection2.x + size.height / 2 * sin, intersection2.y - size.height / 2 * cos);
                return new _RectangleShape(center.x, center.y, size.width, size.height, angle);
            }
            else
            {
                // For sin < 0 the perpendicular step has the opposite sign, so the center lies on
                // the other side of the angle direction than in the sin > 0 branch.
                var intersection2 = DrawingFactory.buildPoint(connectingPoint.x + size.width / 2 * cos, connectingPoint.y + size.width / 2 * sin);
                var center = DrawingFactory.buildPoint(intersection2.x - size.height / 2 * sin, intersection2.y + size.height / 2 * cos);
                return new _RectangleShape(center.x, center.y, size.width, size.height, angle);
            }
        }

        /// <summary>
        /// Right-side counterpart of _fromLeftConnectingPoint: the axis-aligned and ±π/2 cases move
        /// the center left by half a width or half a height, and the general case steps half the
        /// width backward along the angle direction before the perpendicular step.
        /// </summary>
        public static _RectangleShape _fromRightConnectingPoint(IPoint connectingPoint, ISize size, double angle)
        {
            var sin = Math.sin(angle);
            if (Math.abs(sin) < Constants.EPSILON_ORDINARY)
            {
                var centerX = connectingPoint.x - size.width / 2;
                var center = DrawingFactory.buildPoint(centerX, connectingPoint.y);
                return new _RectangleShape(center.x, center.y, size.width, size.height, 0);
            }
            var cos = Math.cos(angle);
            if (Math.abs(cos) < Constants.EPSILON_ORDINARY)
            {
                var centerX = connectingPoint.x - size.height / 2;
                var center = DrawingFactory.buildPoint(centerX, connectingPoint.y);
                if (sin > 0)
                {
                    return new _RectangleShape(center.x, center.y, size.width, size.height, Math.PI / 2);
                }
                return new _RectangleShape(center.x, center.y, size.width, size.height, -Math.PI / 2);
            }
            if (sin > 0)
            {
                // Example: angle π/6, size 20×10, point (0,0) gives intersection2 = (−8.66, −5)
                // and center = (−8.66 − 2.5, −5 + 4.33) = (−11.16, −0.67), which is the left
                // factory's result reflected through the point.
                var intersection2 = DrawingFactory.buildPoint(connectingPoint.x - size.width / 2 * cos, connectingPoint.y - size.width / 2 * sin);
                var center = DrawingFactory.buildPoint(intersection2.x - size.height / 2 * sin, intersection2.y + size.height / 2 * cos);
                return new _RectangleShape(center.x, center.y, size.width, size.height, angle);
            }
            else
            {
                var intersection2 = DrawingFactory.buildPoint(connectingPoint.x - size.width / 2 * cos, connectingPoint.y - size.width / 2 * sin);
                var center = DrawingFactory.buildPoint(intersection2.x + size.height / 2 * sin, intersection2.y - size.height / 2 * cos);
                return new _RectangleShape(center.x, center.y, size.width, size.height, angle);
            }
        }
        /// <summary>
        /// Top variant: with sin near zero the center is half a height further along y, and with
        /// cos near zero it is half a width further along y. In the general case the code steps
        /// half the width along the angle direction (forward for sin &gt; 0, backward for sin &lt;
        /// 0), then half a height along (−sin, cos).
        /// </summary>
        public static _RectangleShape _fromTopConnectingPoint(IPoint connectingPoint, ISize size, double angle)
        {
            var sin = Math.sin(angle);
            if (Math.abs(sin) < Constants.EPSILON_ORDINARY)
            {
                var centerY = connectingPoint.y + size.height / 2;
                var center = DrawingFactory.buildPoint(connectingPoint.x, centerY);
                return new _RectangleShape(center.x, center.y, size.width, size.height, 0);
            }
            var cos = Math.cos(angle);
            if (Math.abs(cos) < Constants.EPSILON_ORDINARY)
            {
                var centerY = connectingPoint.y + size.width / 2;
                var center = DrawingFactory.buildPoint(connectingPoint.x, centerY);
                if (sin > 0)
                {
                    return new _RectangleShape(center.x, center.y, size.width, size.height, Math.PI / 2);
                }
                return new _RectangleShape(center.x, center.y, size.width, size.height, -Math.PI / 2);
            }
            if (sin > 0)
            {
                var intersection2 = DrawingFactory.buildPoint(connectingPoint.x + size.width / 2 * cos, connectingPoint.y + size.width / 2 * sin);
                var center = DrawingFactory.buildPoint(intersection2.x - size.height / 2 * sin, intersection2.y + size.height / 2 * cos);
                return new _RectangleShape(center.x, center.y, size.width, size.height, angle);
            }
            else
            {
                var intersection2 = DrawingFactory.buildPoint(connectingPoint.x - size.width / 2 * cos, connectingPoint.y - size.width / 2 * sin);
                var center = DrawingFactory.buildPoint(intersection2.x - size.height / 2 * sin, intersection2.y + size.height / 2 * cos);
                return new _RectangleShape(center.x, center.y, size.width, size.height, angle);
            }
        }
        /// <summary>
        /// Bottom variant, the reverse of the top one: the center moves to smaller y by half a
        /// height (sin near zero) or half a width (cos near zero). The general case steps half the
        /// width backward along the angle direction for sin &gt; 0 and forward for sin &lt; 0, then
        /// half a height along (sin, −cos).
        /// </summary>
        public static _RectangleShape _fromBottomConnectingPoint(IPoint connectingPoint, ISize size, double angle)
        {
            var sin = Math.sin(angle);
            if (Math.abs(sin) < Constants.EPSILON_ORDINARY)
            {
                var centerY = connectingPoint.y - size.height / 2;
                var center = DrawingFactory.buildPoint(connectingPoint.x, centerY);
                return new _RectangleShape(center.x, center.y, size.width, size.height, 0);
            }
            var cos = Math.cos(angle);
            if (Math.abs(cos) < Constants.EPSILON_ORDINARY)
            {
                var centerY = connectingPoint.y - size.width / 2;
                var center = DrawingFactory.buildPoint(connectingPoint.x, centerY);
                if (sin > 0)
                {
                    return new _RectangleShape(center.x, center.y, size.width, size.height, Math.PI / 2);
                }
                return new _RectangleShape(center.x, center.y, size.width, size.height, -Math.PI / 2);
            }
            if (sin > 0)
            {
                var intersection2 = DrawingFactory.buildPoint(connectingPoint.x - size.width / 2 * cos, connectingPoint.y - size.width / 2 * sin);
                var center = DrawingFactory.buildPoint(intersection2.x + size.height / 2 * sin, intersection2.y - size.height / 2 * cos);
                return new _RectangleShape(center.x, center.y, size.width, size.height, angle);
            }
            else
            {
                var intersection2 = DrawingFactory.buildPoint(connectingPoint.x + size.width / 2 * cos, connectingPoint.y + size.width / 2 * sin);
                var center = DrawingFactory.buildPoint(intersection2.x + size.height / 2 * sin, intersection2.y - size.height / 2 * cos);
                return new _RectangleShape(center.x, center.y, size.width, size.height, angle);
            }
        }

        /// <summary>
        /// The readonly modifier fixes only the reference; _translate shifts this point's
        /// coordinates in place, so an object obtained from center also sees the move.
        /// </summary>
        private readonly IPoint _center;
        public IPoint center { get { return _center; } }

        private readonly ISize _size;
        public ISize size { get { return this._size; } }

        /// <summary>
        /// Rotation in radians, as passed to Math.sin, Math.cos and Matrix.rotate; it never changes
        /// after construction.
        /// </summary>
        private readonly double _angle;
        public double angle { get { return this._angle; } }

        /// <summary>
        /// True means the cached corners and points are stale. Every corner getter checks it and
        /// calls ensureVertexes first, so corners are computed only on the first read after
        /// construction or a translate.
        /// </summary>
        private bool _vertexesDirty = false;
        private IPoint _leftTop;
        public IPoint leftTop { get { if (this._vertexesDirty) { this.ensureVertexes(); } return this._leftTop; } }

        private IPoint _rightTop;
        public IPoint rightTop { get { if (this._vertexesDirty) { this.ensureVertexes(); } return this._rightTop; } }

        private IPoint _leftBottom;
        public IPoint leftBottom { get { if (this._vertexesDirty) { this.ensureVertexes(); } return this._leftBottom; } }

        private IPoint _rightBottom;
        public IPoint rightBottom { get { if (this._vertexesDirty) { this.ensureVertexes(); } return this._rightBottom; } }

        /// <summary>
        /// Holds the corners in the order leftTop, rightTop, rightBottom, leftBottom, which walks
        /// around the perimeter; the getter hands out this cached list itself.
        /// </summary>
        private List<IPoint> _points;
        public List<IPoint> points { get { if (this._vertexesDirty) { this.ensureVertexes(); } return this._points; } }

        /// <summary>
        /// Axis-aligned bounds of the rotated corners, taken as the min and max of their x and y.
        /// Example: a 20×10 rectangle centered at (0,0) and rotated by π/2 has corners at (±5,
        /// ±10), giving left −5, top −10, width 10, height 20.
        /// </summary>
        public IRectangle getBoundRectangle()
        {
            var xs = new List<double>();
            var ys = new List<double>();
            this.points.forEach(a => { xs.push(a.x); ys.push(a.y); });
            var left = Math.min(xs.toArray());
            var top = Math.min(ys.toArray());
            return DrawingFactory.buildRectangle(left, top, Math.max(xs.toArray()) - left, Math.max(ys.toArray()) - top);
        }

        /// <summary>
        /// Stores only the center, size and angle; setting the dirty flag defers the trigonometry
        /// and matrix work until a corner is first read.
        /// </summary>
        public _RectangleShape(double centerx, double centery, double width, double height, double angle)
        {
            this._center = DrawingFactory.buildPoint(centerx, centery);
            this._size = DrawingFactory.buildSize(width, height);
            this._angle = angle;
            this._vertexesDirty = true;
        }

        // 与其他Shape相交检测.
        public override bool _intersectsWith(IShape other)
        {
            // Only other rectangles are tested. Any other shape type, and also null, yields false.
            if (other is _RectangleShape)
            {
                var otherRectangle = other as _RectangleShape;
                // 当两个RectangleShape都是轴对称时.
                if (Math.abs(otherRectangle.angle) < Constants.EPSILON_ORDINARY && Math.abs(this.angle) < Constants.EPSILON_ORDINARY)
                {
                    // Both angles are near zero, so each shape is rebuilt as a
                    // left/top/width/height rectangle and compared with the rectangle intersection
                    // test, skipping the polygon path.
                    var rect1 = DrawingFactory.buildRectangle(this.center.x - this.size.width / 2, this.center.y - this.size.height / 2, this.size.width, this.size.height);
                    var rect2 = DrawingFactory.buildRectangle(otherRectangle.center.x - otherRectangle.size.width / 2, otherRectangle.center.y - otherRectangle.size.height / 2, otherRectangle.size.width, otherRectangle.size.height);
                    return rect1.intersectsWith(rect2);
                }
                // Otherwise each rectangle becomes a four-corner polygon in perimeter order and
                // the general polygon test decides. This path also covers angles near π, which the
                // check above does not treat as unrotated.
                var polygon1 = new _PolygonShape(new List<IPoint> { this.leftTop, this.rightTop, this.rightBottom, this.leftBottom });
                var polygon2 = new _PolygonShape(new List<IPoint> { otherRectangle.leftTop, otherRectangle.rightTop, otherRectangle.rightBottom, otherRectangle.leftBottom });
                return _ShapeUtil._whetherIntersect(polygon1, polygon2);
            }
            return false;
        }

        /// <summary>
        /// Size and angle stay fixed; only the center moves, and the corners are rebuilt from it on
        /// the next access.
        /// </summary>
        public void _translate(double dx, double dy)
        {
            this.translatePoint(this._center, dx, dy);
            // 迫使vertex重算.
            this._vertexesDirty = true;
        }

        /// <summary>
        /// Changes the point passed in instead of returning a new one.
        /// </summary>
        private void translatePoint(IPoint a, double b, double c)
        {
            a.x += b;
            a.y += c;
        }

        private void ensureVertexes()
        {
            if (this._vertexesDirty)
            {
                // Clearing the flag first means later reads return the cached corners until the
                // next translate.
                this._vertexesDirty = false;
                // Builds a translation to the center followed by a rotation, so each local offset
                // of ±half width and ±half height is rotated by angle and then placed around the
                // center.
                var matrix = new Matrix(new List<double> { 1, 0, 0, 1, this.center.x, this.center.y });
                matrix.rotate(this.angle);
                this._leftTop = matrix.transformPoint(-this.size.width / 2, -this.size.height / 2);
                this._rightTop = matrix.transformPoint(this.size.width / 2, -this.size.height / 2);
                this._leftBottom = matrix.transformPoint(-this.size.width / 2, this.size.height / 2);
                this._rightBottom = matrix.transformPoint(this.size.width / 2, this.size.height / 2);
                // points reuses the same four corner objects, in perimeter order.
                this._points = new List<IPoint> { this._leftTop, this._rightTop, this._rightBottom, this._leftBottom };
            }
        }

        public override string type
        {
            get
            {
                return Constants.SHAPE_TYPE_RECTANGLE;
            }
        }

        /// <summary>
        /// Returns this instance for the rectangle-shape interface name and defers every other name
        /// to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == Constants.I_RECTANGLE_SHAPE)
            {
                return this;
            }
            return base.queryInterface(name);
        }

        /// <summary>
        /// Two rectangles are equal when their centers and sizes match through equalsWith and their
        /// angles are exactly equal doubles; no epsilon is applied to the angle. A shape of another
        /// type is never equal.
        /// </summary>
        public override bool equalsWith(IShape other)
        {
            if (other == null)
            {
                return false;
            }
            if (this == other)
            {
                return true;
            }
            if (other is _RectangleShape)
            {
                var otherR = other as _RectangleShape;
                if (otherR.center.equalsWith(this.center) && otherR.size.equalsWith(this.size))
                {
                    return otherR.angle == this.angle;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Builds a new instance from the current center, size and angle; the new instance computes
        /// its corners on its own first access.
        /// </summary>
        public override IShape clone()
        {
            return new _RectangleShape(this.center.x, this.center.y, this.size.width, this.size.height, this.angle);
        }

        /// <summary>
        /// Point-in-rectangle test delegated to a polygon built from the four corners, so it works
        /// for any rotation.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            var polygon = new _PolygonShape(new List<IPoint> { this.leftTop, this.rightTop, this.rightBottom, this.leftBottom });
            return polygon._contains(x, y);
        }
    }
}
