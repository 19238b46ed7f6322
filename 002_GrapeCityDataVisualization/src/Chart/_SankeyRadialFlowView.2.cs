/*
 * Draws one Sankey flow as a closed ribbon between a source and a target node in a radial (polar)
 * plot, and hit-tests points against it. _layoutContent asks a layouter built from the two nodes
 * for a start and an end polar position and an angular width. Until all three are set, drawing,
 * bounds, adorners and hit testing return empty results. The three values give four corner points,
 * which _buildFlowPath joins with two arcs and two cubic curves whose control points are pulled
 * toward the center. Hit testing casts a horizontal ray to the right and counts how often it
 * crosses that same path.
 */
using static GrapeCity.DataVisualization.Chart._StyleUtility;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using static GrapeCity.DataVisualization.Chart._Utility;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialFlowView : _SankeyFlowView, ISankeyRadialFlowView, ISankeyRadialFlowGraphicsShape
    {
        /// <summary>
        /// Built once from the source and target nodes in the constructor, then queried on every
        /// layout pass for the start, end and width values.
        /// </summary>
        private readonly ISankeyRadialFlowViewLayouter _sankeyRadialFlowViewLayouter;

        public ISankeyRadialNodeView _source { get; private set; }
        public ISankeyRadialNodeView _target { get; private set; }

        public _SankeyRadialFlowView(ISankeyRadialPlotView plotView, ISankeyFlowData data, ISankeyRadialNodeView source, ISankeyRadialNodeView target, IPointStyleBuilder pointStyleBuilder) : base(plotView, data, pointStyleBuilder)
        {
            this._source = source;
            this._target = target;

            this._sankeyRadialFlowViewLayouter = new _SankeyRadialFlowViewLayouter(source, target);
        }

        public ISankeyRadialPlotView _sankeyPlotView()
        {
            return this._owner as ISankeyRadialPlotView;
        }

        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        public IGraphicsShape1 _getGraphicsShape() { return this; }

        /// <summary>
        /// These three fields are written only by _layoutContent, and only after the center and
        /// both node locations exist; _layoutSucceeded treats all three being non-null as a
        /// finished layout.
        /// </summary>
        private IPolarCoordinateValue _start;
        private IPolarCoordinateValue _end;
        private double? _curveWidthInRadian;

        public IPolarCoordinateValue _getStart() { return this._start; }
        public IPolarCoordinateValue _getEnd() { return this._end; }
        public double? _getCurveWidthInRadian(){ return this._curveWidthInRadian; }

        /// <summary>
        /// Returns the bounding rectangle of the flow path, centered on the path's bound center
        /// with no rotation, or a zero-sized rectangle while layout has not succeeded.
        /// </summary>
        public _RectangleShape _getLayoutShape()
        {
            if (!this._layoutSucceeded())
            {
                return new _RectangleShape(0, 0, 0, 0, 0);
            }

            var path = this._buildFlowPath(this._sankeyPlotView(), this._getStartPoint(), this._getStartControlPoint(), this._getEndControlPoint(), this._getEndPoint());

            var pathBound = _PathBoundRectangleBuilder._defaultPathBoundRectangleBuilder._buildPathBoundRectangle(path);

            return new _RectangleShape(pathBound.center.x, pathBound.center.y, pathBound.width, pathBound.height, 0);
        }

        /// <summary>
        /// Every geometry method checks this first, so nothing below reads a null polar value or
        /// casts a null width.
        /// </summary>
        private bool _layoutSucceeded()
        {
            return this._start != null
                && this._end != null
                && this._curveWidthInRadian != null;
        }

        /// <summary>
        /// The four corners lie at the start and end angles plus or minus half the curve width. For
        /// example, with start angle 1.0 and width 0.2, the start point sits at 0.9 and the start
        /// control point at 1.1, both on the start radius.
        /// </summary>
        private IPolarCoordinateValue _getStartPoint()
        {
            if (!this._layoutSucceeded())
            {
                return null;
            }

            var start = this._start;
            var curveWidthInRadian = (double)_curveWidthInRadian;

            return new _PolarCoordinateValue(start._radius, start._radian - curveWidthInRadian / 2);
        }

        private IPolarCoordinateValue _getStartControlPoint()
        {
            if (!this._layoutSucceeded())
            {
                return null;
            }

            var start = this._start;
            var curveWidthInRadian = (double)_curveWidthInRadian;

            return new _PolarCoordinateValue(start._radius, start._radian + curveWidthInRadian / 2);
        }

        private IPolarCoordinateValue _getEndControlPoint()
        {
            if (!this._layoutSucceeded())
            {
                return null;
            }

            var end = this._end;
            var curveWidthInRadian = (double)_curveWidthInRadian;

            return new _PolarCoordinateValue(end._radius, end._radian - curveWidthInRadian / 2);
        }

        /// <summary>
        /// Pairs with _getEndControlPoint to bound the end arc: the end angle plus half the width,
        /// on the end radius.
        /// </summary>
        private IPolarCoordinateValue _getEndPoint()
        {
            if (!this._layoutSucceeded())
            {
                return null;
            }

            var end = this._end;
            var curveWidthInRadian = (double)_curveWidthInRadian;

            return new _PolarCoordinateValue(end._radius, end._radian + curveWidthInRadian / 2);
        }

        public IStyle _getStyle(IRenderContext context)
        {
            return this._calculateStyle(context);
        }

        /// <summary>
        /// Resets the render style before applying this flow's style, so no style from an earlier
        /// drawing leaks into it. The transform is saved and restored around the drawing.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            if (!this._layoutSucceeded())
            {
                return;
            }

            render.beginTransform();

            _StyleUtility._clearStyle(render);

            _StyleUtility._applyStyle(render, this._getStyle(context));

            var startPoint = this._getStartPoint();
            var startControlPoint = this._getStartControlPoint();
            var endControlPoint = this._getEndControlPoint();
            var endPoint = this._getEndPoint();

            var path = this._buildFlowPath(this._sankeyPlotView(), startPoint, startControlPoint, endControlPoint, endPoint);

            // The pairwise equality holds when the start and end positions coincide, so the path
            // retraces itself; nonzero fill is used then, and even-odd otherwise.
            render.drawPath(path, startPoint.equalsWith(endControlPoint) && startControlPoint.equalsWith(endPoint) ? PathFillType.Nonzero : PathFillType.Evenodd, LineCap.Butt, LineJoin.Miter, null, null);

            render.restoreTransform();
        }

        /// <summary>
        /// Gives the four corners in Cartesian coordinates, in outline order: start, end control,
        /// end, start control. Before layout it returns an empty list.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            if (!this._layoutSucceeded())
            {
                return new List<IPoint>();
            }

            var sankeyRadialCoordinateSystemView = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();

            var startPoint = sankeyRadialCoordinateSystemView._toPoint(this._getStartPoint());
            var endPoint = sankeyRadialCoordinateSystemView._toPoint(this._getEndPoint());

            var startControlPoint = sankeyRadialCoordinateSystemView._toPoint(this._getStartControlPoint());
            var endControlPoint = sankeyRadialCoordinateSystemView._toPoint(this._getEndControlPoint());

            var res = new List<IPoint>();
            res.push(startPoint);
            res.push(endControlPoint);
            res.push(endPoint);
            res.push(startControlPoint);
            return res;
        }

        /// <summary>
        /// Runs base layout first. If the plot center or either node location is still null, it
        /// returns early, so the previous values (null at first) stay in place and the flow is not
        /// drawn.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);

            if (this._sankeyPlotView()._getSankeyRadialCoordinateSystemView()._getCenter() == null ||
                this._source._getLocation() == null ||
                this._target._getLocation() == null)
            {
                return;
            }

            this._start = this._sankeyRadialFlowViewLayouter._getStartCoordinateValue(this);
            this._end = this._sankeyRadialFlowViewLayouter._getEndCoordinateValue(this);
            this._curveWidthInRadian = this._sankeyRadialFlowViewLayouter._getCurveWidthInRadian(this);

            // Notifies the base that the geometry changed, now that the start, end and width are
            // all set.
            this._afterShapeChanged();
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            this._getGraphicsShape()._drawShape(render, context);
        }

        /// <summary>
        /// Only views on the current z-level can be hit. A hit is reported as a data point and
        /// returned only if no prediction is given or the prediction accepts it.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            if (this._hitTest(point.x, point.y))
            {
                var res = new HitTestResult(point, this, this, ElementType.DataPoint, null);
                if (prediction == null || prediction.predicate(res))
                {
                    return res;
                }
            }

            return null;
        }

        /// <summary>
        /// Even-odd ray test: it counts crossings of a horizontal ray running from (x, y) toward
        /// positive x with the ribbon's outline, and an odd count means the point is inside. Arc
        /// crossings are found on the full circle at each arc's radius and then kept only if their
        /// angle lies within the arc's span.
        /// </summary>
        private bool _hitTest(double x, double y)
        {
            if (!this._layoutSucceeded())
            {
                return false;
            }

            var start = this._getStart();
            var hitTestResult = 0;
            var sankeyRadialCoordinateSystemView = this._sankeyPlotView()._getSankeyRadialCoordinateSystemView();
            var center = sankeyRadialCoordinateSystemView._getCenter();
            // Both circle crossings are returned, and only those to the right of x are counted
            // below. A circle that never reaches this y ends the test as a miss.
            var intersections = this._calculateIntersectionsWithHorizonPositiveSide(center, start._radius, y);

            if (intersections.Count == 0)
            {
                return false;
            }

            var curveWidthInRadian = (double)this._getCurveWidthInRadian();
            var radiu = _Utility._toNonNullNumber(curveWidthInRadian, 0);
            foreach (var item in intersections)
            {
                if (item > x)
                {
                    if (this._isIn(sankeyRadialCoordinateSystemView, DrawingFactory.buildPoint(item, y), start._radian, radiu))
                    {
                        hitTestResult++;
                    }
                }
            }

            var startControlPointIntersections = this._calculateIntersectionsWithHorizonPositiveSide(center, this._getEnd()._radius, y);

            if (startControlPointIntersections.Count == 0)
            {
                return false;
            }

            foreach (var item in startControlPointIntersections)
            {
                if (item > x)
                {
                    if (this._isIn(sankeyRadialCoordinateSystemView, DrawingFactory.buildPoint(item, y), this._getEnd()._radian, radiu))
                    {
                        hitTestResult++;
                    }
                }
            }

            // The path is rebuilt here and read by position: command 0 is the move, 1 and 3 are
            // arcs, 2 and 4 are curves. Each curve starts at the end point of the arc before it,
            // which is why the arc's x and y are used as the curve's first point. Reordering
            // commands in _buildFlowPath would break this.
            var commands = this._buildFlowPath(this._sankeyPlotView(), this._getStartPoint(), this._getStartControlPoint(), this._getEndControlPoint(), this._getEndPoint()).commands;
            var startArc = commands.get(1) as ISvgArcPathCommand;
            var startCurve = commands.get(2) as ICurveToPathCommand;
            var endArc = commands.get(3) as ISvgArcPathCommand;
            var endCurve = commands.get(4) as ICurveToPathCommand;

            hitTestResult += this._calculateIntersectionsWithHorizonPositiveWithCubicCurve(
                startArc.x, startArc.y, startCurve.cpx1, startCurve.cpy1, startCurve.cpx2, startCurve.cpy2, startCurve.x, startCurve.y, x, y);
            hitTestResult += this._calculateIntersectionsWithHorizonPositiveWithCubicCurve(
                endArc.x, endArc.y, endCurve.cpx1, endCurve.cpy1, endCurve.cpx2, endCurve.cpy2, endCurve.x, endCurve.y, x, y);

            // When start and end are equal, both arcs lie on the same circle and span, so every
            // crossing is counted twice; halving restores the true count.
            if (start.equalsWith(this._getEnd()))
            {
                hitTestResult /= 2;
            }

            return hitTestResult % 2 == 1;
        }

        /// <summary>
        /// Maps an angle into [0, 2π). The C# remainder keeps the sign of its left operand, so a
        /// negative result is shifted up: -0.5 becomes 2π - 0.5.
        /// </summary>
        private double _standardizeRadian(double a)
        {
            a %= _Utility._PI2;
            if (a < 0)
            {
                a += _Utility._PI2;
            }

            return a;
        }

        /// <summary>
        /// Solves (x - cx)² + (y - cy)² = r² for x on the given horizontal line. A negative
        /// discriminant means the line misses the circle. At a tangent, both returned values are
        /// equal.
        /// </summary>
        private List<double> _calculateIntersectionsWithHorizonPositiveSide(IPoint center, double radius, double y)
        {
            var verticalDelta = radius * radius - (y - center.y) * (y - center.y);

            if (verticalDelta < 0)
            {
                return new List<double> { };
            }

            var sqrtRes = Math.sqrt(verticalDelta);

            return new List<double> { center.x + sqrtRes, center.x - sqrtRes };
        }

        /// <summary>
        /// Tests whether the point's angle lies strictly inside radian ± width/2. When the span
        /// wraps past 0, for example lower 6.1 and upper 0.2, lower is greater than upper, and the
        /// angle must be above lower or below upper. A zero width makes lower equal upper, so
        /// nothing is ever inside.
        /// </summary>
        private bool _isIn(IPolarCoordinateSystemView coordinateSystemView, IPoint point, double radian, double width)
        {
            var polar = coordinateSystemView._toPolar(point);

            var upper = this._standardizeRadian(radian + width / 2);
            var lower = this._standardizeRadian(radian - width / 2);
            var r = this._standardizeRadian(polar._radian);

            if (lower < upper && lower < r && r < upper)
            {
                return true;
            }

            if (lower > upper && (lower < r || r < upper))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the curve parameters where the Bézier's y equals y, evaluates the x at each one,
        /// and counts only those to the right of the test point.
        /// </summary>
        private int _calculateIntersectionsWithHorizonPositiveWithCubicCurve(double x1, double y1, double cx1, double cy1, double cx2, double cy2, double x2, double y2, double x, double y)
        {
            var intersectionTs = new List<double>();
            _CurveUtility._cubicRootAt(y1, cy1, cy2, y2, y, intersectionTs);

            return intersectionTs
                .map<double, double>(t => _CurveLerp._cubicBezier(x1, cx1, cx2, x2, t))
                .filter(x0 => x0 > x)
                .Count;
        }

        /// <summary>
        /// Works on a clone so the caller's polar value is left unchanged. It shrinks the radius by
        /// the given fraction of itself: radius 100 with fraction 0.25 becomes 75.
        /// </summary>
        private IPolarCoordinateValue _clonePointAndNarrow(IPolarCoordinateValue input, double narrowLength)
        {
            var res = input.clone();
            res._radius -= res._radius * narrowLength;

            return res;
        }

        /// <summary>
        /// Reduces an angle difference to the shorter way round the circle, in [0, π], by wrapping
        /// into [0, 2π) and then reflecting values above π. For example, 4 becomes 2π - 4 ≈ 2.28,
        /// and 7 becomes 7 - 2π ≈ 0.72.
        /// </summary>
        private double _calculateExclusiveRadzans(double input)
        {
            if (input >= _Utility._PI2)
            {
                return this._calculateExclusiveRadzans(input - _Utility._PI2);
            }

            if (input < 0)
            {
                return this._calculateExclusiveRadzans(input + _Utility._PI2);
            }

            if (input > Math.PI)
            {
                return _Utility._PI2 - input;
            }

            return input;
        }

        /// <summary>
        /// The outline goes: move to the start corner, arc along the start radius to the start
        /// control corner, curve to the end control corner, arc along the end radius to the end
        /// corner, curve back to the start corner, then close. Each curve's control points are the
        /// corners moved inward by the angular gap divided by the plot sweep.
        /// </summary>
        private IPath _buildFlowPath(ISankeyRadialPlotView plotView, IPolarCoordinateValue start, IPolarCoordinateValue startControl, IPolarCoordinateValue endControl, IPolarCoordinateValue end)
        {
            var sweep = _Utility._degreeToRadian(plotView._getSankeyRadialPlotDefinition()._plotConfigOption.sweep);
            var sankeyRadialCoordinateSystemView = plotView._getSankeyRadialCoordinateSystemView();
            var startPoint = sankeyRadialCoordinateSystemView._toPoint(start);
            var startControlPoint = sankeyRadialCoordinateSystemView._toPoint(startControl);
            var endControlPoint = sankeyRadialCoordinateSystemView._toPoint(endControl);
            var endPoint = sankeyRadialCoordinateSystemView._toPoint(end);

            var controlDelta = endControl._radian < startControl._radian ? startControl._radian - endControl._radian : endControl._radian - startControl._radian;
            var edgeDelta = end._radian < start._radian ? start._radian - end._radian : end._radian - start._radian;

            // Example: with a 360° sweep (2π) and a control gap of π - 0.2, the fraction is about
            // 0.468, so control points on radius 100 move to about 53.2. A zero sweep gives no
            // narrowing and avoids dividing by zero.
            var controlNarrow = sweep == 0 ? 0 : this._calculateExclusiveRadzans(controlDelta) / sweep;
            var edgeNarrow = sweep == 0 ? 0 : this._calculateExclusiveRadzans(edgeDelta) / sweep;

            var startPolar = this._clonePointAndNarrow(start, edgeNarrow);
            var startControlPolar = this._clonePointAndNarrow(startControl, controlNarrow);
            var endControlPolar = this._clonePointAndNarrow(endControl, controlNarrow);
            var endPolar = this._clonePointAndNarrow(end, edgeNarrow);

            var startNarrowedPoint = sankeyRadialCoordinateSystemView._toPoint(startPolar);
            var startControlNarrowedPoint = sankeyRadialCoordinateSystemView._toPoint(startControlPolar);
            var endControlNarrowedPoint = sankeyRadialCoordinateSystemView._toPoint(endControlPolar);
            var endNarrowedPoint = sankeyRadialCoordinateSystemView._toPoint(endPolar);

            var builder = _PathCommandBuilder._defaultPathCommandBuilder;
            var arr = new List<IPathCommand>();
            {
                arr.push(builder._buildMoveToPathCommand(startPoint.x, startPoint.y, false, 0, 0));
                arr.push(builder._buildSvgArcToPathCommand(start._radius, startControl._radius, 0, 0, 1, startControlPoint.x, startControlPoint.y, false, 0, 0));
                arr.push(builder._buildCurveToPathCommand(startControlNarrowedPoint.x, startControlNarrowedPoint.y, endControlNarrowedPoint.x, endControlNarrowedPoint.y, endControlPoint.x, endControlPoint.y, false, 0, 0));
                arr.push(builder._buildSvgArcToPathCommand(endControl._radius, end._radius, 0, 0, 1, endPoint.x, endPoint.y, false, 0, 0));
                arr.push(builder._buildCurveToPathCommand(endNarrowedPoint.x, endNarrowedPoint.y, startNarrowedPoint.x, startNarrowedPoint.y, startPoint.x, startPoint.y, false, 0, 0));
                arr.push(builder._buildClosePathCommand());
            }
            return _PathBuilder._defaultPathBuilder._buildPath(arr);
        }
        #region IView
        /// <summary>
        /// Answers the radial flow interface name with this view and passes any other name to the
        /// base.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "ISankeyRadialFlowView") return this;
            return base.queryInterface(name);
        }

        /// <summary>
        /// Gives the flow's position among the plot's flow views.
        /// </summary>
        public override int _getIndex()
        {
            return this._sankeyPlotView()._flowViews.indexOf(this);
        }

        public override ISankeyPlotView _getSankeyPlotView() { return this._sankeyPlotView(); }
        public override ISankeyNodeView _getSourceNodeView() { return this._source; }

        public override ISankeyNodeView _getTargetNodeView() { return this._target; }

        /// <summary>
        /// No separate shape object is exposed. Drawing goes through _getGraphicsShape, which
        /// returns this view, and then its _drawShape.
        /// </summary>
        public override IShape _shape() { return null; }

        #endregion
    }
}
