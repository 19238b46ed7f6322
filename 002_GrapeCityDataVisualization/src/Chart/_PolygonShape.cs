/*
 * Models a closed polygon given by an ordered vertex list, where the last vertex joins back to the
 * first. Hit testing runs through _contains, which checks a bounding box and then counts ray
 * crossings. _intersectsWith runs a projection test over the edge normals of both polygons.
 * equalsWith compares vertex lists through the shared point comparer, and clone builds a new
 * polygon from cloned points. The vertex list is shared by reference between the constructor
 * argument, the points property and every method here, so outside changes to it alter the shape.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _PolygonShape : _BaseShape, IPolygonShape {
        private readonly System.Collections.Generic.List<IPoint> _points;
        public System.Collections.Generic.List<IPoint> points {
            get {
                return this._points;
            }
        }
        /// <summary>
        /// Stores the caller's list itself, not a copy, and makes no check on its length or
        /// contents.
        /// </summary>
        public _PolygonShape(System.Collections.Generic.List<IPoint> points) {
            this._points = points;
        }
        /// <summary>
        /// Returns false for any shape that is not a _PolygonShape. For polygons, every edge of
        /// both shapes gives an axis. If the vertex projections of the two shapes leave a gap on
        /// any axis, the shapes are apart; otherwise they are reported as intersecting.
        /// </summary>
        public override bool _intersectsWith(IShape other) {
            if (other is _PolygonShape) {
                _PolygonShape otherPolygon = other as _PolygonShape;
                System.Collections.Generic.List<_PolygonShape> polygons = new System.Collections.Generic.List<_PolygonShape>();
                polygons.Add(this);
                polygons.Add(otherPolygon);
                foreach (_PolygonShape polygon in polygons) {
                    System.Collections.Generic.List<IPoint> polygonPoints = polygon.points;
                    for (int index = 0; index < polygonPoints.Count; index++) {
                        IPoint current = polygonPoints[index];
                        // The modulo wraps the last vertex back to index 0, so the closing edge is
                        // tested as well.
                        IPoint next = polygonPoints[(index + 1) % polygonPoints.Count];
                        // (normalX, normalY) is the edge direction turned by a right angle. The
                        // edge (0,0)->(2,0) gives (0,-2), so the projection below becomes -2*y and
                        // measures height.
                        double normalX = next.y - current.y;
                        double normalY = current.x - next.x;
                        double? minA = default(double?);
                        double? maxA = default(double?);
                        // Projects this polygon's vertices onto the normal and keeps the lowest
                        // and highest values as its interval; the loop below does the same for the
                        // other polygon.
                        foreach (IPoint point in this.points) {
                            double projected = normalX * point.x + normalY * point.y;
                            if (!minA.HasValue || projected < minA.Value) {
                                minA = projected;
                            }
                            if (!maxA.HasValue || projected > maxA.Value) {
                                maxA = projected;
                            }
                        }
                        double? minB = default(double?);
                        double? maxB = default(double?);
                        foreach (IPoint point in otherPolygon.points) {
                            double projected = normalX * point.x + normalY * point.y;
                            if (!minB.HasValue || projected < minB.Value) {
                                minB = projected;
                            }
                            if (!maxB.HasValue || projected > maxB.Value) {
                                maxB = projected;
                            }
                        }
                        // The comparisons are strict, so intervals that only touch, such as [0,2]
                        // and [2,5], do not separate the shapes, and edge contact counts as
                        // intersection.
                        if (_Utility._toNonNullNumber(maxA, 0) < _Utility._toNonNullNumber(minB, 0) || _Utility._toNonNullNumber(maxB, 0) < _Utility._toNonNullNumber(minA, 0)) {
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }
        public override string type {
            get {
                return "polygon";
            }
        }
        public override IQueryInterface queryInterface(string name) {
            if (name == "IPolygonShape") {
                return this;
            }
            return base.queryInterface(name);
        }
        public override bool equalsWith(IShape other) {
            if (other == null) {
                return false;
            }
            if (this == other) {
                return true;
            }
            if (other is _PolygonShape) {
                _PolygonShape otherPolygon = other as _PolygonShape;
                return _PointEqualityComparer._pointArrayEqualityComparer._equalsWith(otherPolygon.points, this.points);
            }
            return false;
        }
        public override IShape clone() {
            return new _PolygonShape(this.points.map((a) => a.clone()));
        }
        /// <summary>
        /// First rejects points outside the vertex bounding box. With an empty list minX stays
        /// double.MaxValue, so any finite x is rejected there.
        /// </summary>
        public override bool _contains(double x, double y) {
            System.Collections.Generic.List<IPoint> polygonPoints = this.points;
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            foreach (IPoint point in this.points) {
                minX = point.x < minX ? point.x : minX;
                maxX = point.x > maxX ? point.x : maxX;
                minY = point.y < minY ? point.y : minY;
                maxY = point.y > maxY ? point.y : maxY;
            }
            if (x < minX || x > maxX || y < minY || y > maxY) {
                return false;
            }
            bool inside = false;
            int current = 0;
            int previous = polygonPoints.Count - 1;
            // Walks each edge from previous to current, starting with the closing edge from the
            // last vertex to the first. It toggles inside each time a ray going right from (x, y)
            // crosses an edge, so an odd number of crossings means inside.
            while (current < polygonPoints.Count) {
                // An edge counts only when its ends lie on opposite sides of the line at height y,
                // which also keeps the divisor nonzero. The fraction gives the x where the edge
                // meets that line. For the square (0,0),(2,0),(2,2),(0,2) and point (1,1), only
                // the edges at x=0 and x=2 straddle y=1, and only x=2 lies right of 1, so one
                // crossing gives true.
                if (polygonPoints[current].y > y != polygonPoints[previous].y > y && x < (polygonPoints[previous].x - polygonPoints[current].x) * (y - polygonPoints[current].y) / (polygonPoints[previous].y - polygonPoints[current].y) + polygonPoints[current].x) {
                    inside = !inside;
                }
                previous = current;
                current = current + 1;
            }
            return inside;
        }
    }
}
