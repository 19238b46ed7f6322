/*
 * Models a ring sector around a center, bounded by an outer and an inner radius and by the angular
 * range from startAngle to startAngle + sweepAngle, and answers hit tests against it. Point tests
 * go through containsPoint, which checks the distance band first and then the angle through
 * isAngleInSweep. Shape tests in _intersectsWith combine containsPoint, intersectsArc for each
 * circular edge and segment tests for the two radial edges. If none of those hit, an angle-sum
 * test checks for a polygon that encloses the sector. _rotate is the only member that changes
 * state after construction, and it moves the center and the start angle together.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DonutShape : _BaseShape, IDonutShape
    {
        /// <summary>
        /// _center and _startAngle are the only mutable fields; _rotate updates both, so the sector
        /// turns about the pivot as a rigid shape while its radii and sweep stay fixed.
        /// </summary>
        private IPoint _center;
        private readonly double _radius;
        private readonly double _innerRadius;
        private double _startAngle;
        private readonly double _sweepAngle;

        public IPoint center
        {
            get
            {
                return _center;
            }
        }

        /// <summary>
        /// Adds angle to the start angle and moves the center with a rotation matrix built from
        /// angle and point, so the sector's orientation and position change together; the radii and
        /// sweep are left as they are.
        /// </summary>
        public void _rotate(double angle, IPoint point = null)
        {
            Matrix matrix = default;

            this._startAngle += angle;
            {
                matrix = new Matrix();
                matrix.rotate(angle, point);
                _center = _MatrixUtility._transformPoint(matrix, _center);
            }
        }

        public double radius
        {
            get
            {
                return this._radius;
            }
        }

        public double innerRadius
        {
            get
            {
                return this._innerRadius;
            }
        }

        public double startAngle
        {
            get
            {
                return this._startAngle;
            }
        }

        public double sweepAngle
        {
            get
            {
                return this._sweepAngle;
            }
        }

        /// <summary>
        /// Stores the arguments as given, with no range checks; containsPoint later treats
        /// innerRadius to radius as an inclusive distance band.
        /// </summary>
        public _DonutShape(IPoint center, double radius, double innerRadius, double startAngle, double sweepAngle)
        {
            {
                _center = center;
                this._sweepAngle = sweepAngle;
                this._startAngle = startAngle;
                this._radius = radius;
                this._innerRadius = innerRadius;
            }
        }

        public override bool _contains(IPoint point)
        {
            return this.containsPoint(point);
        }

        /// <summary>
        /// Returns true when any polygon or rectangle edge touches the sector or when the polygon
        /// encloses it; any other shape type, or one with no points, yields false.
        /// </summary>
        public override bool _intersectsWith(IShape shape)
        {
            {
                IPoint outerEnd = default, innerStart = default, innerEnd = default;
                bool inside = default;
                double angleSum = default;
                int index = default;

                // Only _PolygonShape and _RectangleShape supply vertices; any other shape leaves
                // this list empty and the method returns false below.
                List<IPoint> points = new List<IPoint>();
                if (shape is _PolygonShape)
                {
                    points = (shape as _PolygonShape).points;
                }

                if (shape is _RectangleShape)
                {
                    points = (shape as _RectangleShape).points;
                }

                if ((points.Count == 0 ? 0 : 1) == 0)
                {
                    return false;
                }

                // Corners of the sector are the outer and inner points on the start ray and the
                // end ray, used to test the two straight radial edges.
                IPoint outerStart = DrawingFactory.buildPoint(center.x + Math.cos(startAngle) * radius, center.y + Math.sin(startAngle) * radius);
                outerEnd = DrawingFactory.buildPoint(center.x + Math.cos(startAngle + sweepAngle) * radius, center.y + Math.sin(startAngle + sweepAngle) * radius);
                innerEnd = DrawingFactory.buildPoint(center.x + Math.cos(startAngle + sweepAngle) * innerRadius, center.y + Math.sin(startAngle + sweepAngle) * innerRadius);
                innerStart = DrawingFactory.buildPoint(center.x + Math.cos(startAngle) * innerRadius, center.y + Math.sin(startAngle) * innerRadius);
                // The enclosure test needs at least three vertices; with fewer, inside starts
                // false and only the per-edge tests can return true.
                inside = points.Count > 2;
                angleSum = 0;
                for (; index < points.Count; index += 1)
                {
                    // The modulo wraps the last vertex back to the first, so the closing edge is
                    // tested too.
                    IPoint current = points.@get(index), next = points.@get((index + 1) % points.Count);
                    // An edge hits the sector if either endpoint lies inside it, if it crosses the
                    // outer or inner arc, or if it crosses either radial edge.
                    if (this.containsPoint(current) || this.containsPoint(next) || this.intersectsArc(radius, current, next) || this.intersectsArc(innerRadius, current, next) || _ShapeUtil.segmentsIntersect(outerStart, innerStart, next, current) || _ShapeUtil.segmentsIntersect(outerEnd, innerEnd, next, current))
                    {
                        return true;
                    }

                    // Once any edge crosses a segment from the center to an outer corner, inside
                    // becomes false and stays false for the remaining edges.
                    if (inside)
                    {
                        inside = !_ShapeUtil.segmentsIntersect(center, outerStart, current, next) && !_ShapeUtil.segmentsIntersect(center, outerEnd, current, next);
                        if (inside)
                        {
                            IVector2d toCurrent = _Vector2dFactory._buildVectorByTwoPoints(center.x, center.y, current.x, current.y);
                            IVector2d toNext = _Vector2dFactory._buildVectorByTwoPoints(center.x, center.y, next.x, next.y);
                            // Adds the unsigned angle that the edge subtends at the center; for
                            // example, a square centered on the sector's center has four edges of
                            // π/2 each, giving 2π.
                            angleSum += Math.acos(toCurrent._dot(toNext) / (toCurrent._magnitude() * toNext._magnitude()));
                        }
                    }
                }

                // A total that falls short of 2π by more than ds.d(65) means the edges do not
                // surround the center, so enclosure is rejected.
                if (_Utility._PI2 - angleSum > ds.d(65))
                {
                    inside = false;
                }

                // Equivalent to returning inside: it is true only when every edge test failed and
                // the enclosure test held.
                return !inside == false ? true : false;
            }
        }

        /// <summary>
        /// Checks the inclusive distance band before computing any angle; for example, with radius
        /// 10 and innerRadius 4, a point at distance 3 is rejected at once.
        /// </summary>
        private bool containsPoint(IPoint point)
        {
            double distance = _ShapeUtil.DisPointToPoint(center, point);
            if (distance > radius || distance < innerRadius)
            {
                return false;
            }

            double angle = _ShapeUtil.sweep(center, point);
            // The double negation reduces to isAngleInSweep returning true.
            if (!this.isAngleInSweep(startAngle, sweepAngle, angle) == false)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Intersects the segment's line with the full circle of arcRadius, then keeps only
        /// crossing points that lie on the segment and inside the sector's angular range.
        /// </summary>
        private bool intersectsArc(double arcRadius, IPoint start, IPoint end)
        {
            {
                double arcStart = startAngle;
                double arcSweep = sweepAngle;
                IPoint origin = center;

                IVector2d segment = _Vector2dFactory._buildVectorByTwoPoints(start.x, start.y, end.x, end.y);
                IVector2d toOrigin = _Vector2dFactory._buildVectorByTwoPoints(start.x, start.y, origin.x, origin.y);
                IVector2d direction = segment._normalize();
                // Projecting the start-to-center vector onto the segment direction gives the foot
                // of the perpendicular from the center to the line through the segment.
                IVector2d projection = direction._scalar(toOrigin._dot(direction));
                IPoint foot = DrawingFactory.buildPoint(projection._x + start.x, projection._y + start.y);
                double distance = _ShapeUtil.DisPointToPoint(foot, origin);
                if (distance > arcRadius)
                {
                    return false;
                }

                // Pythagoras gives half the chord that the line cuts from the circle; for example,
                // arcRadius 5 and distance 3 give halfChord 4, and a tangent line gives 0, so both
                // candidates coincide.
                double halfChord = Math.sqrt(arcRadius * arcRadius - distance * distance);
                IPoint first = _ShapeUtil.endPoint(foot, segment, halfChord), second = _ShapeUtil.endPoint(foot, segment, -halfChord);

                // The candidates lie on the segment's line, so this bounding-box check is enough
                // to tell whether a candidate falls between start and end.
                if (first.x >= Math.min(start.x, end.x) && first.x <= Math.max(start.x, end.x) && first.y >= Math.min(start.y, end.y) && first.y <= Math.max(start.y, end.y))
                {
                    double firstAngle = _ShapeUtil.sweep(origin, first);
                    if (this.isAngleInSweep(arcStart, arcSweep, firstAngle))
                    {
                        return true;
                    }
                }

                if (second.x >= Math.min(start.x, end.x) && second.x <= Math.max(start.x, end.x) && second.y >= Math.min(start.y, end.y) && second.y <= Math.max(start.y, end.y))
                {
                    double secondAngle = _ShapeUtil.sweep(origin, second);
                    if (this.isAngleInSweep(arcStart, arcSweep, secondAngle))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Start and angle are reduced with %, which in C# keeps the sign of a negative operand,
        /// and sweep is not reduced. For example, start 5.5 and sweep 1.5 give end 7.0, past 2π, so
        /// angle 0.5 is accepted since 0.5 ≤ 7.0 − 2π ≈ 0.717, while angle 3 is rejected.
        /// </summary>
        private bool isAngleInSweep(double start, double sweep, double angle)
        {
            double end = default;
            start %= _Utility._PI2;
            angle %= _Utility._PI2;
            end = start + sweep;
            // A sweep of a full turn or more covers every angle.
            if (sweep >= _Utility._PI2)
            {
                return true;
            }

            // When the range wraps past 2π, angles at or after start are inside, and angles before
            // start are inside only up to the wrapped end.
            if (end > _Utility._PI2)
            {
                if (angle < start)
                {
                    return angle <= end - _Utility._PI2;
                }

                return true;
            }

            if (angle >= start)
            {
                return angle <= end;
            }

            return false;
        }

        public override string type
        {
            get
            {
                return dt.j("i O", 57653);
            }
        }

        /// <summary>
        /// Returns this shape when name matches the interface identifier; any other name is
        /// resolved by the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == dt.j("i O", 61848))
            {
                return this;
            }

            return base.queryInterface(name);
        }

        /// <summary>
        /// Null gives false and the same instance gives true; otherwise the other shape must be a
        /// _DonutShape with an equal center and exactly equal radii and angles, so a rotated copy
        /// no longer matches.
        /// </summary>
        public override bool equalsWith(IShape other)
        {
            {
                _DonutShape donut = default;

                if ((other == null ? 0 : 1) == 0)
                {
                    return false;
                }

                if (other == this)
                {
                    return true;
                }

                if (other is _DonutShape)
                {
                    donut = other as _DonutShape;
                    if (donut.center.equalsWith(center) && donut.radius == radius && donut.startAngle == startAngle && donut.innerRadius == innerRadius && donut.sweepAngle == sweepAngle)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Builds a new sector from the current values, so a clone taken after _rotate carries the
        /// rotated center and start angle.
        /// </summary>
        public override IShape clone()
        {
            return new _DonutShape(center, radius, innerRadius, startAngle, sweepAngle);
        }
    }
}
