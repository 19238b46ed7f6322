/*
 * Models a rectangle by its center, size and rotation angle, and derives its four corners lazily:
 * every corner or points getter calls _build while the dirty flag is set, and the result is cached
 * until _translate moves the center and sets the flag again. Static factories derive a center from
 * a connecting point, a size and an angle, snapping near-horizontal and near-vertical angles.
 * Containment, intersection and bounds all work on the cached corners, treating the rectangle as a
 * four-point polygon.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
  public class _RectangleShape : _BaseShape, IRectangleShape {
    private readonly IPoint _center;
    private readonly ISize _size;
    private readonly double _angle;
    /// <summary>
    /// Starts true, so the first corner read builds the cache; the constructor itself never
    /// computes corners.
    /// </summary>
    private bool _dirty = true;
    private IPoint _leftTop;
    private IPoint _rightTop;
    private IPoint _leftBottom;
    private IPoint _rightBottom;
    private List<IPoint> _points;

    public IPoint center => _center;
    public ISize size => this._size;
    public double angle => this._angle;

    /// <summary>
    /// Each corner getter rebuilds all four corners and the points list when dirty, so a read after
    /// _translate reflects the moved center.
    /// </summary>
    public IPoint leftTop { get {
      if (this._dirty) {
        this._build();
      }

      return this._leftTop;
    } }

    public IPoint rightTop { get {
      if (this._dirty) {
        this._build();
      }

      return this._rightTop;
    } }

    public IPoint leftBottom { get {
      if (this._dirty) {
        this._build();
      }

      return this._leftBottom;
    } }

    public IPoint rightBottom { get {
      if (this._dirty) {
        this._build();
      }

      return this._rightBottom;
    } }

    /// <summary>
    /// Corners in perimeter order leftTop, rightTop, rightBottom, leftBottom, the same order
    /// _contains and _intersectsWith use for their polygons.
    /// </summary>
    public List<IPoint> points { get {
      if (this._dirty) {
        this._build();
      }

      return this._points;
    } }

    /// <summary>
    /// Axis-aligned bounds of the rotated corners, taken as the min and max of their x and y.
    /// Example: a 10 by 4 rectangle centered at the origin and rotated by π/2 has corners at x ±2
    /// and y ±5, giving left -2, top -5, width 4, height 10.
    /// </summary>
    public IRectangle getBoundRectangle() {
      var xs = new List<double>();
      var ys = new List<double>();

      ArrayExtension.forEach(this.points, a => {
        ArrayExtension.push(xs, a.x);
        ArrayExtension.push(ys, a.y);
      });

      var left = Math.min(ArrayExtension.toArray(xs));
      var top = Math.min(ArrayExtension.toArray(ys));
      var right = Math.max(ArrayExtension.toArray(xs));
      var bottom = Math.max(ArrayExtension.toArray(ys));

      return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
    }

    /// <summary>
    /// Angles with |sin| below 0.25 (within about 14.5 degrees of 0 or π) snap to 0, and those with
    /// |cos| below 0.25 snap to π/2 or 3π/2 by the sign of sin; only the remaining angles are kept.
    /// In the general case the center is the point moved half the width along (cos, sin), then half
    /// the height along a perpendicular whose side depends on the sign of sin. Example: point
    /// (0,0), size 10 by 4, angle π/4 gives p1 (3.54, 3.54) and center (4.95, 2.12).
    /// </summary>
    static public _RectangleShape _fromLeftConnectingPoint(IPoint connectingPoint, ISize size, double angle) {
      var sin = Math.sin(angle);
      if (Math.abs(sin) < 0.25) {
        return new _RectangleShape(connectingPoint.x + size.width / 2, connectingPoint.y, size.width, size.height, 0);
      } else {
        var cos = Math.cos(angle);

        if (Math.abs(cos) < 0.25) {
          if (sin > 0) {
            return new _RectangleShape(connectingPoint.x + size.height / 2, connectingPoint.y, size.width, size.height, Math.PI * 0.5);
          }

          return new _RectangleShape(connectingPoint.x + size.height / 2, connectingPoint.y, size.width, size.height, Math.PI * 1.5);
        }

        if (sin > 0) {
          var p1 = DrawingFactory.buildPoint(connectingPoint.x + size.width * 0.5 * cos, connectingPoint.y + size.width * 0.5 * sin);
          var p2 = DrawingFactory.buildPoint(p1.x + size.height * 0.5 * sin, p1.y - size.height * 0.5 * cos);

          return new _RectangleShape(p2.x, p2.y, size.width, size.height, angle);
        }

        var p3 = DrawingFactory.buildPoint(connectingPoint.x + size.width * 0.5 * cos, connectingPoint.y + size.width * 0.5 * sin);
        var p4 = DrawingFactory.buildPoint(p3.x - size.height * 0.5 * sin, p3.y + size.height * 0.5 * cos);

        return new _RectangleShape(p4.x, p4.y, size.width, size.height, angle);
      }
    }

    /// <summary>
    /// Mirrors _fromLeftConnectingPoint with subtracted offsets: the snapped cases put the center
    /// at smaller x, and the general case steps half the width against (cos, sin) before the
    /// perpendicular half-height step.
    /// </summary>
    static public _RectangleShape _fromRightConnectingPoint(IPoint connectingPoint, ISize size, double angle) {
      var sin = Math.sin(angle);
      if (Math.abs(sin) < 0.25) {
        return new _RectangleShape(connectingPoint.x - size.width / 2, connectingPoint.y, size.width, size.height, 0);
      } else {
        var cos = Math.cos(angle);

        if (Math.abs(cos) < 0.25) {
          if (sin > 0) {
            return new _RectangleShape(connectingPoint.x - size.height / 2, connectingPoint.y, size.width, size.height, Math.PI * 0.5);
          }

          return new _RectangleShape(connectingPoint.x - size.height / 2, connectingPoint.y, size.width, size.height, Math.PI * 1.5);
        }

        if (sin > 0) {
          var p1 = DrawingFactory.buildPoint(connectingPoint.x - size.width * 0.5 * cos, connectingPoint.y - size.width * 0.5 * sin);
          var p2 = DrawingFactory.buildPoint(p1.x - size.height * 0.5 * sin, p1.y + size.height * 0.5 * cos);

          return new _RectangleShape(p2.x, p2.y, size.width, size.height, angle);
        }

        var p3 = DrawingFactory.buildPoint(connectingPoint.x - size.width * 0.5 * cos, connectingPoint.y - size.width * 0.5 * sin);
        var p4 = DrawingFactory.buildPoint(p3.x + size.height * 0.5 * sin, p3.y - size.height * 0.5 * cos);

        return new _RectangleShape(p4.x, p4.y, size.width, size.height, angle);
      }
    }

    /// <summary>
    /// Same snapping as the other factories, but the snapped cases keep x and move the center to
    /// larger y, by half the height at angle 0 and by half the width at π/2 or 3π/2. The general
    /// case steps half the width along (cos, sin) when sin is positive and against it otherwise.
    /// </summary>
    static public _RectangleShape _fromTopConnectingPoint(IPoint connectingPoint, ISize size, double angle) {
      var sin = Math.sin(angle);
      if (Math.abs(sin) < 0.25) {
        return new _RectangleShape(connectingPoint.x, connectingPoint.y + size.height / 2, size.width, size.height, 0);
      } else {
        var cos = Math.cos(angle);

        if (Math.abs(cos) < 0.25) {
          if (sin > 0) {
            return new _RectangleShape(connectingPoint.x, connectingPoint.y + size.width / 2, size.width, size.height, Math.PI * 0.5);
          }

          return new _RectangleShape(connectingPoint.x, connectingPoint.y + size.width / 2, size.width, size.height, Math.PI * 1.5);
        }

        if (sin > 0) {
          var p1 = DrawingFactory.buildPoint(connectingPoint.x + size.width * 0.5 * cos, connectingPoint.y + size.width * 0.5 * sin);
          var p2 = DrawingFactory.buildPoint(p1.x - size.height * 0.5 * sin, p1.y + size.height * 0.5 * cos);

          return new _RectangleShape(p2.x, p2.y, size.width, size.height, angle);
        }

        var p3 = DrawingFactory.buildPoint(connectingPoint.x - size.width * 0.5 * cos, connectingPoint.y - size.width * 0.5 * sin);
        var p4 = DrawingFactory.buildPoint(p3.x - size.height * 0.5 * sin, p3.y + size.height * 0.5 * cos);

        return new _RectangleShape(p4.x, p4.y, size.width, size.height, angle);
      }
    }

    /// <summary>
    /// Like _fromTopConnectingPoint with the signs flipped: snapped cases move the center to
    /// smaller y, and the general case steps against (cos, sin) when sin is positive and along it
    /// otherwise.
    /// </summary>
    static public _RectangleShape _fromBottomConnectingPoint(IPoint connectingPoint, ISize size, double angle) {
      var sin = Math.sin(angle);
      if (Math.abs(sin) < 0.25) {
        return new _RectangleShape(connectingPoint.x, connectingPoint.y - size.height / 2, size.width, size.height, 0);
      } else {
        var cos = Math.cos(angle);

        if (Math.abs(cos) < 0.25) {
          if (sin > 0) {
            return new _RectangleShape(connectingPoint.x, connectingPoint.y - size.width / 2, size.width, size.height, Math.PI * 0.5);
          }

          return new _RectangleShape(connectingPoint.x, connectingPoint.y - size.width / 2, size.width, size.height, Math.PI * 1.5);
        }

        if (sin > 0) {
          var p1 = DrawingFactory.buildPoint(connectingPoint.x - size.width * 0.5 * cos, connectingPoint.y - size.width * 0.5 * sin);
          var p2 = DrawingFactory.buildPoint(p1.x + size.height * 0.5 * sin, p1.y - size.height * 0.5 * cos);

          return new _RectangleShape(p2.x, p2.y, size.width, size.height, angle);
        }

        var p3 = DrawingFactory.buildPoint(connectingPoint.x + size.width * 0.5 * cos, connectingPoint.y + size.width * 0.5 * sin);
        var p4 = DrawingFactory.buildPoint(p3.x + size.height * 0.5 * sin, p3.y - size.height * 0.5 * cos);

        return new _RectangleShape(p4.x, p4.y, size.width, size.height, angle);
      }
    }

    public _RectangleShape(double centerx, double centery, double width, double height, double angle) {
      this._size = DrawingFactory.buildSize(width, height);
      this._center = DrawingFactory.buildPoint(centerx, centery);
      this._angle = angle;
    }

    /// <summary>
    /// Delegates to a _PolygonShape of the corners, so the test follows the rotated outline rather
    /// than the bounding box.
    /// </summary>
    public override bool _contains(IPoint point) {
      return new _PolygonShape(new List<IPoint> { this.leftTop, this.rightTop, this.rightBottom, this.leftBottom })._contains(point);
    }

    /// <summary>
    /// Only another _RectangleShape can intersect; any other shape type, and null, returns false.
    /// </summary>
    public override bool _intersectsWith(IShape other) {
      if (other is _RectangleShape) {
        var o = other as _RectangleShape;

        // The fast path tests the raw angles, not their sine, so both must lie within 0.25 of
        // zero; an angle such as 2π takes the polygon path. Inside that range the small rotation
        // is ignored and the unrotated boxes are compared.
        if (Math.abs(angle) < 0.25 && Math.abs(o.angle) < 0.25) {
          var p1 = DrawingFactory.buildRectangle(center.x - size.width / 2, center.y - size.height / 2, size.width, size.height);
          var p2 = DrawingFactory.buildRectangle(o.center.x - o.size.width / 2, o.center.y - o.size.height / 2, o.size.width, o.size.height);

          return p1.intersectsWith(p2);
        }

        var thisPolyone = new _PolygonShape(new List<IPoint> { this.leftTop, this.rightTop, this.rightBottom, this.leftBottom });
        var otherPolyone = new _PolygonShape(new List<IPoint> { o.leftTop, o.rightTop, o.rightBottom, o.leftBottom });

        return _ShapeUtil._whetherIntersect(thisPolyone, otherPolyone);
      }

      return false;
    }

    /// <summary>
    /// Mutates the stored center's x and y in place, so a caller holding the center object sees the
    /// move, then marks the corners stale for the next read.
    /// </summary>
    public void _translate(double dx, double dy) {
      this._translatePoint(this._center, dx, dy);

      this._dirty = true;
    }

    private void _translatePoint(IPoint point, double dx, double dy) {
      point.x += dx;
      point.y += dy;
    }

    /// <summary>
    /// Clears the flag first, then rotates the half-width and half-height offsets by angle through
    /// a matrix that starts as a translation to the center.
    /// </summary>
    private void _build() {
      if (this._dirty) {
        this._dirty = false;

        var matrix = new Matrix(new List<double> { 1, 0, 0, 1, this.center.x, this.center.y });

        matrix.rotate(this.angle, null);
        this._leftTop = matrix.transformPoint(-this.size.width / 2, -this.size.height / 2, null);
        this._rightTop = matrix.transformPoint(this.size.width / 2, -this.size.height / 2, null);
        this._leftBottom = matrix.transformPoint(-this.size.width / 2, this.size.height / 2, null);
        this._rightBottom = matrix.transformPoint(this.size.width / 2, this.size.height / 2, null);

        this._points = new List<IPoint> { this._leftTop, this._rightTop, this._rightBottom, this._leftBottom };
      }
    }

    public override string type {
      get {
        return "rectangleShape";
      }
    }

    /// <summary>
    /// Returns this only for the "_isRectangle" name and defers every other name to the base class.
    /// </summary>
    public override IQueryInterface queryInterface(string name) {
      if (name == "_isRectangle") {
        return this;
      }

      return base.queryInterface(name);
    }

    /// <summary>
    /// Equal when the other is a _RectangleShape with equal center and size and exactly the same
    /// angle; no tolerance applies to the angle, so 0 and 2π differ.
    /// </summary>
    public override bool equalsWith(IShape other) {
      if (other == null) {
        return false;
      }

      if ((object)this == (object)other) {
        return true;
      }

      if (other is _RectangleShape) {
        var o = other as _RectangleShape;

        return o.center.equalsWith(this.center) && o.size.equalsWith(this.size) && o.angle == this.angle;
      }

      return false;
    }

    /// <summary>
    /// Built from the current center and size values, so the copy starts with its dirty flag set
    /// and computes its own corners.
    /// </summary>
    public override IShape clone() {
      return new _RectangleShape(this.center.x, this.center.y, this.size.width, this.size.height, this.angle);
    }
  }
}
