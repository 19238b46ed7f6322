/*
 * Implements an open polyline shape over an ordered point list, treating each pair of consecutive
 * points as a segment. Hit testing has two forms. _containsInStroke accepts points within a
 * padding derived from the stroke width, while _contains needs the point to lie within a segment's
 * extent and be collinear with its endpoints. _intersectsWith tests every segment of this polyline
 * against every segment of another polyline. The stroke width is checked once in the constructor
 * and then never changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PolylineShape : _BaseShape, IPolylineShape, IShapePointsAccesser
    {
        private readonly List<IPoint> _points;
        private double? _strokeWidth;

        public _PolylineShape(List<IPoint> points, double? strokeWidth)
        {
            // The points are passed through slice() rather than stored directly, and the stroke
            // width goes through the same validation as any other value.
            _points = points.slice();
            _setStrokeWidth(strokeWidth);
        }

        public List<IPoint> points
        {
            get
            {
                // Public readers get p.clone() of each point, while _getPoints hands out the
                // internal list itself for IShapePointsAccesser callers.
                return _points.map(p => p.clone());
            }
        }

        [Obsolete("The \"IPolylineShape.width\" has been deprecated; please use \"strokeWidth\" instead.")]
        public double? width
        {
            get
            {
                return strokeWidth;
            }
        }

        public double? strokeWidth
        {
            get
            {
                return _strokeWidth;
            }
        }

        public List<IPoint> _getPoints()
        {
            return _points;
        }

        public override bool _containsInStroke(IPoint point)
        {
            // With fewer than two points the loop runs zero times, so nothing is hit.
            for (var i = 0; i < _points.Count - 1; i++)
            {
                // A point counts as hit when its distance to any segment, from
                // _GeometricUtility._pointToLine, is below the padding
                // _ShapeUtil._getAppropriateHitestPaddingBy gives for the current stroke width.
                if (_GeometricUtility._pointToLine(_points[i].x, _points[i].y, _points[i + 1].x, _points[i + 1].y, point.x, point.y) < _ShapeUtil._getAppropriateHitestPaddingBy(strokeWidth))
                {
                    return true;
                }
            }
            return false;
        }

        public override bool _contains(IPoint point)
        {
            for (var i = 0; i < _points.Count - 1; i++)
            {
                IPoint from = _points[i];
                IPoint to = _points[i + 1];

                if (
                       point.x >= Math.min(from.x, to.x)
                    && point.x <= Math.max(from.x, to.x)
                    && point.y <= Math.max(from.y, to.y)
                    && point.y >= Math.min(from.y, to.y)
                 )
                {
                    // The point is collinear with the segment when the slopes from it to both
                    // endpoints agree. For segment (0,0)-(2,2) and point (1,1), k1 = (0-1)/(0-1) =
                    // 1 and k2 = (2-1)/(2-1) = 1, so deltaK is 0 and the point is reported as on
                    // the line.
                    double k1 = (from.y - point.y) / (from.x - point.x), k2 = (to.y - point.y) / (to.x - point.x),
                            deltaK = k1 - k2;
                    // The band of ±23e-16 absorbs floating-point rounding instead of requiring an
                    // exact zero difference.
                    if (deltaK > -23e-16 && deltaK < 23e-16)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public override bool _intersectsWith(IShape other)
        {
            if (other is _PolylineShape)
            {
                // Every segment pair is compared, so the cost grows with the product of the two
                // segment counts. The first crossing pair found returns true.
                for (var i = 0; i < _points.Count - 1; i++)
                {
                    IPoint p1 = _points[i];
                    IPoint p2 = _points[i + 1];

                    for (var j = 0; j < (other as _PolylineShape)._points.Count - 1; j++)
                    {
                        IPoint p3 = (other as _PolylineShape)._points[j];
                        IPoint p4 = (other as _PolylineShape)._points[j + 1];

                        if (_AlgorithmUtils._isCross(p1, p2, p3, p4))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public override string type
        {
            get { return "polyline"; }
        }

        public override IQueryInterface queryInterface(string name)
        {
            if ((name == "IPolylineShape") || (name == "IShapePointsAccesser"))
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
            if (other is _PolylineShape)
            {
                var other_ = other as _PolylineShape;
                // The stroke widths are compared as nullable values, so two null widths are equal,
                // while a null and a set width are not.
                return other_.strokeWidth == strokeWidth && _PointEqualityComparer._pointArrayEqualityComparer._equalsWith(other_._points, this._points);
            }
            return false;
        }

        public override IShape clone()
        {
            return new _PolylineShape(_points.map(p => p.clone()), strokeWidth);
        }

        private void _setStrokeWidth(double? strokeWidth)
        {
            // The negated comparison rejects NaN as well as negative values, because NaN >= 0 is
            // false. A null width is accepted as is.
            if (strokeWidth.HasValue && !(strokeWidth.Value >= 0))
            {
                throw new RuntimeError(ErrorCode.InvalidStrokeWidth, new object[] { strokeWidth });
            }
            _strokeWidth = strokeWidth;
        }
    }
}
