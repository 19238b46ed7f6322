/*
 * Models an annular sector, a slice of a ring between an inner and an outer radius that spans a
 * start angle and a sweep, and answers hit tests against it. _contains and _intersectsWith both
 * rest on isPointInside, which checks the distance from the center and then the point's angle
 * through isAngleInRange. _intersectsWith also tests polygon edges for crossings of the arcs
 * through intersectsArc, and for crossings of the straight radial sides through segment tests.
 * _rotate is the only member that changes state: it moves the center and the start angle, so later
 * hit tests use the rotated placement.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    public class _DonutShape : _BaseShape, IDonutShape
    {
        /// <summary>
        /// Center and start angle stay writable because _rotate updates both; radius, inner radius
        /// and sweep are fixed at construction.
        /// </summary>
        private IPoint _center;
        private readonly double _radius;
        private readonly double _innerRadius;
        private double _startAngle;
        private readonly double _sweepAngle;

        public IPoint center => this._center;

        /// <summary>
        /// Adds angle to the start angle and turns the center about point with a rotation matrix,
        /// so the slice moves as a whole while its radii and sweep stay as they are.
        /// </summary>
        public void _rotate(double angle, IPoint point = null)
        {
            this._startAngle = this._startAngle + angle;
            var matrix = new Matrix(null);
            matrix.rotate(angle, point);
            this._center = _MatrixUtility._transformPoint(matrix, this._center);
        }

        public double radius => this._radius;

        public double innerRadius => this._innerRadius;

        public double startAngle => this._startAngle;

        public double sweepAngle => this._sweepAngle;

        public _DonutShape(IPoint center, double radius, double innerRadius, double startAngle, double sweepAngle)
        {
            this._center = center;
            this._radius = radius;
            this._innerRadius = innerRadius;
            this._startAngle = startAngle;
            this._sweepAngle = sweepAngle;
        }

        public override bool _intersectsWith(IShape shape)
        {
            // Only polygon and rectangle vertices are read; any other shape type leaves the list
            // empty and the method returns false.
            var points = new List<IPoint>();
            if (shape is _PolygonShape)
            {
                points = ((_PolygonShape)shape).points;
            }

            if (shape is _RectangleShape)
            {
                points = ((_RectangleShape)shape).points;
            }

            if (points.Count == 0)
            {
                return false;
            }

            // The four corners of the slice: outer and inner radius along the start angle, then
            // inner and outer along the end angle; each pair bounds one straight radial side.
            var startBaseInPoint = DrawingFactory.buildPoint(
                this.center.x + System.Math.Cos(this.startAngle) * this.radius,
                this.center.y + System.Math.Sin(this.startAngle) * this.radius);
            var startInPoint = DrawingFactory.buildPoint(
                this.center.x + System.Math.Cos(this.startAngle) * this.innerRadius,
                this.center.y + System.Math.Sin(this.startAngle) * this.innerRadius);
            var endInPoint = DrawingFactory.buildPoint(
                this.center.x + System.Math.Cos(this.startAngle + this.sweepAngle) * this.innerRadius,
                this.center.y + System.Math.Sin(this.startAngle + this.sweepAngle) * this.innerRadius);
            var endBaseInPoint = DrawingFactory.buildPoint(
                this.center.x + System.Math.Cos(this.startAngle + this.sweepAngle) * this.radius,
                this.center.y + System.Math.Sin(this.startAngle + this.sweepAngle) * this.radius);
            // Enclosure tracking runs only for shapes of three or more vertices, and stays on only
            // while no edge crosses the line from the center to either outer corner.
            var onlyOnePoint = points.Count > 2;
            double angle = 0.0;
            // Each edge, closed back to the first vertex by the modulo, is tested for an endpoint
            // inside the slice, a crossing of either arc or a crossing of either radial side; any
            // hit returns true at once.
            for (int i = 0; i < points.Count; i++)
            {
                IPoint start = points[i];
                IPoint end = points[(i + 1) % points.Count];
                if (this.isPointInside(start)) return true;
                if (this.isPointInside(end)) return true;
                if (this.intersectsArc(this.radius, start, end)) return true;
                if (this.intersectsArc(this.innerRadius, start, end)) return true;
                if (_ShapeUtil.segmentsIntersect(startBaseInPoint, startInPoint, end, start)) return true;
                if (_ShapeUtil.segmentsIntersect(endBaseInPoint, endInPoint, end, start)) return true;

                if (onlyOnePoint)
                {
                    onlyOnePoint = !_ShapeUtil.segmentsIntersect(this.center, startBaseInPoint, start, end)
                        && !_ShapeUtil.segmentsIntersect(this.center, endBaseInPoint, start, end);

                    if (onlyOnePoint)
                    {
                        IVector2d v1 = _Vector2dFactory._buildVectorByTwoPoints(this.center.x, this.center.y, start.x, start.y);
                        IVector2d v2 = _Vector2dFactory._buildVectorByTwoPoints(this.center.x, this.center.y, end.x, end.y);
                        // Adds the unsigned angle this edge subtends at the center; for a shape
                        // whose edges wind once around the center these angles add up to a full
                        // turn.
                        angle += System.Math.Acos(v1._dot(v2) / (v1._magnitude() * v2._magnitude()));
                    }
                }
            }

            // If the summed angle falls short of a full turn by more than the threshold, the shape
            // does not surround the center and the result is false; otherwise a shape that
            // surrounds the whole slice without touching its border counts as intersecting.
            if ((_Utility._PI2 - angle) > _Constants._PI_THRESHOLD_FOR_DOUBLE)
            {
                onlyOnePoint = false;
            }

            return onlyOnePoint;
        }

        private bool isPointInside(IPoint point)
        {
            // Accepts points whose distance from the center lies within innerRadius to radius,
            // both bounds included, and whose angle from _ShapeUtil.sweep falls within the slice's
            // angular range.
            var dis = _ShapeUtil.DisPointToPoint(this.center, point);
            var swp = (double)0;
            if (dis > this.radius)
            {
                return false;
            }

            if (dis < this.innerRadius)
            {
                return false;
            }

            swp = _ShapeUtil.sweep(this.center, point);
            if (this.isAngleInRange(this.startAngle, this.sweepAngle, swp))
            {
                return true;
            }

            return false;
        }

        private bool intersectsArc(double radius, IPoint start, IPoint end)
        {
            var startAngle = this.startAngle;
            var center = this.center;
            // Projects the center onto the edge's line: the foot is start plus the component of
            // the start-to-center vector along the unit edge direction.
            var toCenter = _Vector2dFactory._buildVectorByTwoPoints(start.x, start.y, center.x, center.y);
            var direction = _Vector2dFactory._buildVectorByTwoPoints(start.x, start.y, end.x, end.y);
            var unit = direction._normalize();
            var projection = unit._scalar(toCenter._dot(unit));
            var foot = DrawingFactory.buildPoint(projection._x + start.x, projection._y + start.y);
            var sweepAngle = this.sweepAngle;
            var distance = _ShapeUtil.DisPointToPoint(foot, center);
            // A foot farther from the center than the radius means the edge's line misses the
            // circle entirely.
            if (distance > radius)
            {
                return false;
            }

            // Pythagoras gives the distance from the foot to each crossing; for example radius 5
            // and distance 3 give a half chord of 4, placing the candidates 4 units to either side
            // of the foot.
            var halfChord = System.Math.Sqrt((radius * radius) - (distance * distance));
            var first = _ShapeUtil.endPoint(foot, direction, halfChord);
            var second = _ShapeUtil.endPoint(foot, direction, -halfChord);

            // The bounding-box test keeps a candidate only if it lies between the edge's
            // endpoints; it must then also fall inside the sweep to count as touching the arc
            // rather than the rest of the circle.
            if (first.x >= System.Math.Min(start.x, end.x) && first.x <= System.Math.Max(start.x, end.x) && first.y >= System.Math.Min(start.y, end.y) && first.y <= System.Math.Max(start.y, end.y))
            {
                if (this.isAngleInRange(startAngle, sweepAngle, _ShapeUtil.sweep(center, first)))
                {
                    return true;
                }
            }

            if (second.x >= System.Math.Min(start.x, end.x) && second.x <= System.Math.Max(start.x, end.x) && second.y >= System.Math.Min(start.y, end.y) && second.y <= System.Math.Max(start.y, end.y))
            {
                if (this.isAngleInRange(startAngle, sweepAngle, _ShapeUtil.sweep(center, second)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reduces the start and test angles modulo a full turn; a sweep of a full turn or more
        /// accepts every angle.
        /// </summary>
        private bool isAngleInRange(double startAngle, double sweepAngle, double sweep)
        {
            startAngle = startAngle % _Utility._PI2;
            sweep = sweep % _Utility._PI2;
            var endAngle = startAngle + sweepAngle;
            if (sweepAngle >= _Utility._PI2)
            {
                return true;
            }

            // When the range runs past a full turn it is split in two: for start 5.5 and sweep 1.5
            // the end is 7.0, so angles from 5.5 upward and from 0 up to about 0.717 are accepted.
            if (endAngle > _Utility._PI2)
            {
                return sweep >= startAngle ? true : sweep <= endAngle - _Utility._PI2 ? true : false;
            }

            // A range that stays within one turn accepts angles between start and end, both
            // inclusive.
            return sweep >= startAngle ? sweep <= endAngle ? true : false : false;
        }

        public override string type => "DonutShape";

        /// <summary>
        /// Answers "IDonutShape" with this instance and passes every other name to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name) => name == "IDonutShape" ? this : base.queryInterface(name);

        /// <summary>
        /// Returns whether two shapes are equal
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

            if (other is _DonutShape o)
            {
                // Centers are compared with equalsWith and the four numbers with exact double
                // equality, so values that differ only by rounding make the shapes unequal.
                return (o.center.equalsWith(this.center) && o.radius == this.radius && o.innerRadius == this.innerRadius && o.startAngle == this.startAngle && o.sweepAngle == this.sweepAngle);
            }

            return false;
        }

        /// <summary>
        /// Builds a new slice from a clone of the center and the same four numbers.
        /// </summary>
        public override IShape clone() => new _DonutShape(this.center.clone(), this.radius, this.innerRadius, this.startAngle, this.sweepAngle);

        public override bool _contains(IPoint point)
        {
            return this.isPointInside(point);
        }
    }
}
