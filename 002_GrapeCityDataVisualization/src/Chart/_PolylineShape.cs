/*
 * Models an open polyline, a chain of segments between consecutive points, with an optional stroke
 * width that must be zero or more. Stroke hit testing measures the distance to each segment
 * against a padding derived from the width. _contains tests whether a point lies on a segment by
 * bounding box and matching slopes, and _intersectsWith checks every segment pair of two
 * polylines. The points property hands out cloned points, while _getPoints exposes the stored list
 * itself.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _PolylineShape : _BaseShape, IPolylineShape, IShapePointsAccesser {
        private readonly System.Collections.Generic.List<IPoint> _points;
        private double? _strokeWidth;
        public _PolylineShape(System.Collections.Generic.List<IPoint> points, double? strokeWidth) {
            this._points = points.slice();
            // setStrokeWidth runs here, so an invalid width throws before the object can be used.
            this.setStrokeWidth(strokeWidth);
        }
        public System.Collections.Generic.List<IPoint> points {
            get {
                // Clones each point on every read, so edits to the returned points do not change
                // the shape.
                return this._points.map((a) => a.clone());
            }
        }
        [System.ObsoleteAttribute("The \"IPolylineShape.width\" has been deprecated; please use \"strokeWidth\" instead.")]
        public double? width {
            get {
                return this.strokeWidth;
            }
        }
        public double? strokeWidth {
            get {
                return this._strokeWidth;
            }
        }
        public System.Collections.Generic.List<IPoint> _getPoints() {
            // Returns the stored list itself, so callers that mutate it change this shape.
            return this._points;
        }
        public override bool _containsInStroke(IPoint point) {
            // With fewer than two points no segment exists, and the method returns false.
            for (int index = 0; index < this._points.Count - 1; index++) {
                if (_GeometricUtility._pointToLine(this._points[index].x, this._points[index].y, this._points[index + 1].x, this._points[index + 1].y, point.x, point.y) < _ShapeUtil._getAppropriateHitestPaddingBy(this.strokeWidth)) {
                    return true;
                }
            }
            return false;
        }
        public override bool _intersectsWith(IShape other) {
            if (other is _PolylineShape) {
                _PolylineShape otherPolyline = other as _PolylineShape;
                // Tries every segment of this polyline against every segment of the other and
                // stops at the first crossing. Shapes that are not polylines never intersect.
                for (int index = 0; index < this._points.Count - 1; index++) {
                    IPoint start = this._points[index];
                    IPoint end = this._points[index + 1];
                    for (int otherIndex = 0; otherIndex < otherPolyline._points.Count - 1; otherIndex++) {
                        IPoint otherStart = otherPolyline._points[otherIndex];
                        IPoint otherEnd = otherPolyline._points[otherIndex + 1];
                        if (_AlgorithmUtils._isCross(start, end, otherStart, otherEnd)) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        public override string type {
            get {
                return "";
            }
        }
        public override IQueryInterface queryInterface(string name) {
            if (name == "" || name == "") {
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
            if (other is _PolylineShape) {
                _PolylineShape otherPolyline = other as _PolylineShape;
                // Lifted equality on double? makes two null widths equal, while null and a number
                // differ.
                if (otherPolyline.strokeWidth == this.strokeWidth) {
                    return _PointEqualityComparer._pointArrayEqualityComparer._equalsWith(otherPolyline._points, this._points);
                }
                return false;
            }
            return false;
        }
        public override IShape clone() {
            // Building the copy through the constructor validates the stroke width again.
            return new _PolylineShape(this._points.map((a) => a.clone()), this.strokeWidth);
        }
        private void setStrokeWidth(double? strokeWidth) {
            // The negated >= rejects NaN as well as negative values. Null means no width and is
            // accepted.
            if (strokeWidth.HasValue && !(strokeWidth.Value >= 0)) {
                throw new RuntimeError(ErrorCode.InvalidStrokeWidth, new object[] { strokeWidth });
            }
            this._strokeWidth = strokeWidth;
        }
        public override bool _contains(double x, double y) {
            for (int index = 0; index < this._points.Count - 1; index++) {
                IPoint start = this._points[index];
                IPoint end = this._points[index + 1];
                // These four checks skip segments whose bounding box does not hold the point.
                if (!(x >= System.Math.Min(start.x, end.x))) {
                    continue;
                }
                if (!(x <= System.Math.Max(start.x, end.x))) {
                    continue;
                }
                if (!(y >= System.Math.Min(start.y, end.y))) {
                    continue;
                }
                if (!(y <= System.Math.Max(start.y, end.y))) {
                    continue;
                }
                // The point is taken as lying on the segment when the slopes from it to both ends
                // agree within 1e-6. For segment (0,0)-(4,2), the point (2,1) gives 0.5 and 0.5
                // and matches, while (2,1.5) gives 0.75 and 0.25 and does not.
                double startSlope = (start.y - y) / (start.x - x);
                double endSlope = (end.y - y) / (end.x - x);
                double slopeDifference = startSlope - endSlope;
                if (slopeDifference < 1e-6 && slopeDifference > -1e-6) {
                    return true;
                }
            }
            return false;
        }
    }
}
