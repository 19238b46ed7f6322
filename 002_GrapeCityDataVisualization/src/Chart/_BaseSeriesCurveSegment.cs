/*
 * Holds a chart series curve segment's drawable points and its sub-segments, and answers drawing
 * and hit-test queries on them. Derived constructors fill _points, _segmentXs and _segmentYs from
 * the symbol points. Every other method reads those lists, and the base constructor leaves them
 * null. _drawCurve, _contains and _getShapePoint use the flat point list. _hittest, _isEmpty and
 * the segment counts use the per-segment coordinate lists. _createPoints and _fromLocation are
 * helpers the derived constructors use to build that state.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSeriesCurveSegment<TOwner, TSymbolPoint> : ISeriesCurveSegment
        where TOwner : ISeriesCurve
        where TSymbolPoint : ISymbolPoint
    {
        /// <summary>
        /// The curve that owns this segment; derived constructors ask it for the points next to
        /// this segment's ends.
        /// </summary>
        protected readonly TOwner _owner;
        protected readonly List<TSymbolPoint> _symbolPoints;

        private readonly IStyle _style;

        /// <summary>
        /// Points along the drawn curve, in order; each coordinate list in _segmentXs pairs with
        /// the list at the same index in _segmentYs.
        /// </summary>
        protected List<IPoint> _points;
        protected List<List<double>> _segmentXs;
        protected List<List<double>> _segmentYs;

        public _BaseSeriesCurveSegment(TOwner owner, List<TSymbolPoint> pointViews, IStyle style)
        {
            this._owner = owner;
            this._symbolPoints = pointViews;
            this._style = style;
        }

        public ISeriesCurve _getSeriesCurve()
        {
            return this._owner;
        }

        public IStyle _getStyle()
        {
            return this._style;
        }

        public void _drawCurve(IRender render, IRenderContext context)
        {
            var xs = this._getPoints().map(p => p.x);
            var ys = this._getPoints().map(p => p.y);

            // Only as many points as both coordinate lists have are used. With zero or one point,
            // nothing is drawn.
            var count = System.Math.Min(xs.Count, ys.Count);

            if (count <= 1)
            {
                return;
            }

            // A curve whose first and last points match, such as (0,0),(1,0),(0,1),(0,0), is drawn
            // as a closed polygon; otherwise it is drawn as an open polyline.
            if (xs[0] == xs[count - 1] && ys[0] == ys[count - 1])
            {
                render.drawPolygon(xs, ys, null, null);

                return;
            }

            render.drawLines(xs, ys, null, null);
        }

        public virtual bool _contains(IPoint point)
        {
            var points = this._getPoints();
            // The first consecutive pair whose distance from _pointToLine is under the
            // stroke-based padding decides the result. For the first and last pairs, a dot-product
            // sign test at the outer end point decides instead, so a point beyond that end can be
            // rejected. Interior pairs match on distance alone.
            for (var i = 0; i < points.Count - 1; i++)
            {
                var pointToLine = _ShapeUtil._getAppropriateHitestPaddingBy(this._style.strokeWidth);
                if (_GeometricUtility._pointToLine(points[i].x, points[i].y, points[i + 1].x, points[i + 1].y, point.x, point.y) < pointToLine)
                {
                    if (i == 0)
                    {
                        return _Vector2dFactory._buildVectorByTwoPoints(points[i].x, points[i].y, point.x, point.y)._dot(_Vector2dFactory._buildVectorByTwoPoints(points[i + 1].x, points[i + 1].y, points[i].x, points[i].y)) < 0;
                    }
                    if (i == points.Count - 2)
                    {
                        return _Vector2dFactory._buildVectorByTwoPoints(points[i + 1].x, points[i + 1].y, point.x, point.y)._dot(_Vector2dFactory._buildVectorByTwoPoints(points[i].x, points[i].y, points[i + 1].x, points[i + 1].y)) < 0;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The callback runs before the cancel flag is checked, so the point during which _cancel
        /// is set is still fully handled. A null context never stops the loop early.
        /// </summary>
        public void _traverseSymbolPoint<TContext>(ITraverseSymbolPointCallBack<ISymbolPoint, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            for (var idx = 0; idx < this._symbolPoints.Count; idx++)
            {
                var point = this._symbolPoints[idx];
                callback.Invoke(point, idx, context);

                if (context != null && context._cancel)
                {
                    break;
                }
            }
        }

        public double _getPointViewsLength()
        {
            return this._symbolPoints.Count;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only the "StockCurveSegment" name returns this object; any other name returns null.
            if (name == "StockCurveSegment")
            {
                return this;
            }

            return null;
        }

        public List<List<double>> _getSegmentXs()
        {
            return this._segmentXs;
        }

        public List<List<double>> _getSegmentYs()
        {
            return this._segmentYs;
        }

        public double _getSegmentCount()
        {
            return System.Math.Min(this._segmentXs.Count, this._segmentYs.Count);
        }

        public bool _isEmpty()
        {
            // Also true when there are no segments at all, because every() holds on an empty list.
            return this._segmentXs.every(a => a.Count == 0)
                && this._segmentYs.every(a => a.Count == 0);
        }

        public double _getSegmentLength()
        {
            return System.Math.Min(this._segmentXs.Count, this._segmentYs.Count);
        }

        /// <summary>
        /// Returns the index of the first segment with any consecutive pair inside the padding
        /// distance, or -1 when none is close enough.
        /// </summary>
        public double _hittest(IPoint point)
        {
            for (var i = 0; i < this._getSegmentLength(); i++)
            {
                var segmentXs = this._segmentXs[i];
                var segmentYs = this._segmentYs[i];
                for (var j = 0; j < System.Math.Min(segmentXs.Count, segmentYs.Count) - 1; j++)
                {
                    var pointToLine = _GeometricUtility._pointToLine(segmentXs[j], segmentYs[j], segmentXs[j + 1], segmentYs[j + 1], point.x, point.y);

                    if (pointToLine < _ShapeUtil._getAppropriateHitestPaddingBy(this._style.strokeWidth))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public IPoint _getShapePoint(double index)
        {
            var points = this._getPoints();

            // A fractional index is truncated after the range check, so 2.7 returns points[2].
            // Negative indexes and indexes at or past the count return null.
            if (0 <= index && index < points.Count)
            {
                return points[(int)index];
            }
            return null;
        }

        public double _getPointsLength()
        {
            return this._getPoints().Count;
        }

        public List<IPoint> _getPoints()
        {
            return _points;
        }

        protected List<IPoint> _createPoints(List<double> xs, List<double> ys)
        {
            // Pairs values by position and stops at the shorter list, so any extra values in the
            // longer list are dropped.
            var s = System.Math.Min(xs.Count, ys.Count);
            var ps = new List<IPoint>();
            for (var i = 0; i < s; i++)
            {
                ps.push(DrawingFactory.buildPoint(xs[i], ys[i]));
            }
            return ps;
        }

        protected string _lineAspectToStepLineType(LineAspect lineAspect)
        {
            if (lineAspect == LineAspect.StepBegin)
            {
                return "StepBegin";
            }
            else if (lineAspect == LineAspect.StepEnd)
            {
                return "StepEnd";
            }
            else if (lineAspect == LineAspect.StepCenter)
            {
                return "StepCenter";
            }
            else
            {
                // LineAspect values other than the three step kinds have no step type and map to
                // null.
                return null;
            }
        }

        protected IPoint _fromLocation(IXyLocation location)
        {
            if (location != null)
            {
                var x = location._getX();
                var y = location._getY();

                // A missing location, or a missing or NaN coordinate, gives null rather than a
                // point.
                if (x != null && y != null && !double.IsNaN(x.Value) && !double.IsNaN(y.Value))
                {
                    return DrawingFactory.buildPoint(x.Value, y.Value);
                }
            }

            return null;
        }
    }
}
