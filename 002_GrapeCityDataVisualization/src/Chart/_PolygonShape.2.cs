/*
 * Implements a polygon shape over a vertex list used for hit testing, overlap checks, equality and
 * copying. _contains rejects points outside the vertices' bounding box, then runs an even-odd
 * crossing count over every edge, including the closing edge from the last vertex back to the
 * first. _intersectsWith runs a separating-axis test that projects both vertex lists onto the
 * normal of each edge of both polygons. equalsWith and clone work on the vertex list, and
 * queryInterface answers the "IPolygonShape" name before deferring to the base shape.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PolygonShape : _BaseShape, IPolygonShape
    {
        /// <summary>
        /// The constructor stores the caller's list itself, and the points getter returns that same
        /// list, so changes made through either reference change this shape.
        /// </summary>
        private readonly List<IPoint> _points;

        public List<IPoint> points
        {
            get
            {
                return _points;
            }
        }

        public _PolygonShape(List<IPoint> points)
        {
            _points = points;
        }

        public override bool _contains(IPoint point)
        {
            // With no vertices the box stays inverted (min at +infinity, max at -infinity), so
            // every point fails the check below and an empty polygon contains nothing.
            double minX = float.PositiveInfinity,
                maxX = float.NegativeInfinity,
                minY = float.PositiveInfinity,
                maxY = float.NegativeInfinity;

            foreach (IPoint ip in this.points)
            {
                minX = ip.x < minX ? ip.x : minX;
                maxX = ip.x > maxX ? ip.x : maxX;
                minY = ip.y < minY ? ip.y : minY;
                maxY = ip.y > maxY ? ip.y : maxY;
            }

            if (point.x < minX || point.x > maxX || point.y < minY || point.y > maxY)
            {
                return false;
            }

            var points = this.points;
            var result = false;
            // j trails i by one vertex and starts at the last index, so the first pair tested is
            // the closing edge.
            int j = points.Count - 1;
            for (int i = 0; i < points.Count; j = i++)
            {
                // The first test passes only when the edge crosses the horizontal line through the
                // point, which also keeps the divisor points[j].y - points[i].y nonzero. The
                // second asks whether that crossing lies to the right of the point. For the square
                // (0,0),(2,0),(2,2),(0,2) and point (1,1), edge (2,0)-(2,2) crosses at x=2, which
                // toggles the result. Edge (0,2)-(0,0) crosses at x=0, which does not. So exactly
                // one crossing yields true.
                if ((
                    (points[i].y > point.y) != (points[j].y > point.y)) &&
                    (point.x < (points[j].x - points[i].x) * (point.y - points[i].y) / (points[j].y - points[i].y) + points[i].x)
                    )
                {
                    result = !result;
                }
            }
            return result;
        }

        public override bool _intersectsWith(IShape other)
        {
            if (other is _PolygonShape)
            {
                var other_ = (other as _PolygonShape);

                // The axes come from the edges of both polygons, because a separating axis can be
                // normal to an edge of either one.
                foreach (_PolygonShape shape in new List<_PolygonShape>() { this, other_ })
                {

                    for (var i1 = 0; i1 < shape.points.Count; i1++)
                    {
                        var p1 = shape.points[i1];
                        // The modulo wraps the last vertex back to index 0, so the closing edge
                        // also supplies an axis.
                        var p2 = shape.points[(i1 + 1) % shape.points.Count];
                        // (ay, ax) is (p2.y - p1.y, p1.x - p2.x), which is perpendicular to the
                        // edge p1→p2. Each value below is a vertex projected onto that normal.
                        var ax = p1.x - p2.x;
                        var ay = p2.y - p1.y;

                        double? min0 = null, max0 = null;

                        // points here is this polygon's list, not the loop variable shape, so
                        // min0/max0 always belong to this polygon and min1/max1 to the other.
                        foreach (IPoint point in points)
                        {
                            var value = ay * point.x + ax * point.y;

                            if (min0 == null || value < min0.GetValueOrDefault())
                            {
                                min0 = value;
                            }
                            if (max0 == null || value > max0.GetValueOrDefault())
                            {
                                max0 = value;
                            }
                        }

                        double? min1 = null, max1 = null;

                        foreach (IPoint point in other_.points)
                        {
                            var value = ay * point.x + ax * point.y;

                            if (min1 == null || value < min1.GetValueOrDefault())
                            {
                                min1 = value;
                            }
                            if (max1 == null || value > max1.GetValueOrDefault())
                            {
                                max1 = value;
                            }
                        }

                        // If the two projection ranges do not overlap on one axis, that axis
                        // separates the polygons and they cannot intersect.
                        if (
                            (max0 == null ? 0 : max0.GetValueOrDefault()) < (min1 == null ? 0 : min1.GetValueOrDefault()) ||
                            (max1 == null ? 0 : max1.GetValueOrDefault()) < (min0 == null ? 0 : min0.GetValueOrDefault())
                            )
                        {
                            return false;
                        }
                    }
                }

                // Reached only when every axis showed overlapping projections. A shape that is not
                // a _PolygonShape falls through to false.
                return true;
            }
            return false;
        }

        public override string type
        {
            get { return "polygon"; }
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IPolygonShape")
            {
                return this;
            }
            return base.queryInterface(name);
        }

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
            if (other is _PolygonShape)
            {
                var other_ = (other as _PolygonShape);
                return _PointEqualityComparer._pointArrayEqualityComparer._equalsWith(other_.points, this.points);
            }
            return false;
        }

        public override IShape clone()
        {
            // Builds a new polygon from p.clone() of each vertex, so the copy does not share the
            // original's list.
            return new _PolygonShape(points.map(p => p.clone()));
        }
    }
}
