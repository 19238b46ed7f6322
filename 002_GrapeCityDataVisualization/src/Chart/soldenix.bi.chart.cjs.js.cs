/*
 * Builds the line shapes for radial (polar) chart axes: an axis line drawn as an arc or a straight
 * spoke, circular grid lines, and polygonal grid lines. _RadialAxisLineView._layout computes a
 * shape from the owning axis view's centre, radius, inner radius and angles and keeps it in
 * lineShape, which _drawView then draws. Layout therefore has to run before drawing, or nothing is
 * drawn. The circular grid line builds its arc path once in its constructor. The polygonal grid
 * line rebuilds its vertex points from its angle list each time it is drawn and hit-tested.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialAxisLineView : _BaseAxisLineView<IRadialAxisView>, IAxisLineView, IView, IQueryInterface, IRectangleLayoutView {
        /// <summary>
        /// Set only by _layout and replaced on each layout; it stays null until layout has run.
        /// </summary>
        private IGraphicsShape lineShape;

        public _RadialAxisLineView(IRadialAxisView axisView) : base(axisView) {
        }

        private IRadialAxisView getRadialAxisView() {
            return this._owner;
        }

        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context) {
            IRadialAxisView axisView = this.getRadialAxisView();

            double width = this._getAxisLineWidth();
            // A Far position puts the line on the outer side of the axis: beyond the outer radius
            // for an arc, or shifted to one side of the spoke for a straight line.
            bool tick = axisView._position() == AxisPosition.Far;
            bool isIntersect = axisView._getDefinition()._orientation == AxisOrientation.Vertical;
            double cx = axisView._cx;
            double cy = axisView._cy;
            IStyle style = this._buildStyle();

            // A vertical-orientation axis is drawn as an arc around the centre; any other
            // orientation is drawn as a straight radial line.
            if (isIntersect) {
                // The half width moves the stroke so it sits fully outside the outer radius, or
                // fully inside the inner hole (radius times _innerRadius).
                double radius = tick ? axisView._radius + width / 2 : axisView._radius * axisView._innerRadius - width / 2;

                // When the inner hole is narrower than half the stroke, the radius would go
                // negative, so it is clamped to the centre.
                if (radius < 0) {
                    radius = 0;
                }

                double? originRadius = axisView._getOriginRadius();

                // An origin radius replaces both the Far and the inner placement, and is still
                // offset outward by half the width.
                if (originRadius.HasValue) {
                    radius = originRadius.Value + width / 2;
                }

                double startAngle = axisView._startAngle();
                double sweep = axisView._sweep;

                // A mirrored axis covers only half the sweep. When the direction is not forward,
                // which includes an unknown (null) direction, the arc is moved back by that half.
                // For example, start 0 with sweep 2π becomes start −π with sweep π.
                if (axisView._isMirror()) {
                    sweep = axisView._sweep * 0.5;

                    bool? isForwardDirection = axisView._getIsForwardDirection();

                    if (!isForwardDirection.GetValueOrDefault()) {
                        startAngle = axisView._startAngle() - axisView._sweep * 0.5;
                    }
                }

                IPath path = _PathBuilder._defaultPathBuilder._buildArc(cx, cy, radius, startAngle, sweep);

                this.lineShape = new _PathGraphicsShape(path, PathFillType.evenOdd, LineCap.butt, LineJoin.miter, style, null, null);
                return;
            }

            double lineAngle = axisView._startAngle();

            // An origin angle, when present, replaces the start angle as the direction of the
            // spoke.
            double? originAngle = axisView._getOriginAngle();

            if (originAngle.HasValue) {
                lineAngle = originAngle.Value;
            }

            // (sin, −cos) is perpendicular to the spoke direction (cos, sin), so the line runs
            // from the inner radius to the outer radius, shifted sideways by half the width.
            // Example: centre (0,0), angle 0, width 2, radius 100, inner 0.2 gives (20,−1) to
            // (100,−1).
            if (tick) {
                double x1 = cx + Math.sin(lineAngle) * width / 2 + Math.cos(lineAngle) * axisView._innerRadius * axisView._radius,
                       y1 = cy - Math.cos(lineAngle) * width / 2 + Math.sin(lineAngle) * axisView._innerRadius * axisView._radius,
                       x2 = cx + Math.sin(lineAngle) * width / 2 + Math.cos(lineAngle) * axisView._radius,
                       y2 = cy - Math.cos(lineAngle) * width / 2 + Math.sin(lineAngle) * axisView._radius;

                this.lineShape = new _LineGraphicsShape(x1, y1, x2, y2, style, null, null);
            } else {
                // Mirror of the Far case: the shift goes to the opposite side, so the same example
                // gives (20,1) to (100,1).
                double x1 = cx - Math.sin(lineAngle) * width / 2 + Math.cos(lineAngle) * axisView._innerRadius * axisView._radius,
                       y1 = cy + Math.cos(lineAngle) * width / 2 + Math.sin(lineAngle) * axisView._innerRadius * axisView._radius,
                       x2 = cx - Math.sin(lineAngle) * width / 2 + Math.cos(lineAngle) * axisView._radius,
                       y2 = cy + Math.cos(lineAngle) * width / 2 + Math.sin(lineAngle) * axisView._radius;

                this.lineShape = new _LineGraphicsShape(x1, y1, x2, y2, style, null, null);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context) {
            if (this.lineShape == null) {
                return;
            }

            this.lineShape._draw(render);
        }
    }

    /// <summary>
    /// A circular grid line at one tick value. It is drawn as an arc with the given centre, radius,
    /// start and sweep.
    /// </summary>
    public class _CircleGridLineView : _BaseGridLineView {
        private readonly IPoint arcCenter;
        private readonly double arcRadius;
        private readonly double arcStartAngle;
        private readonly double arcSweepAngle;
        private readonly IPathGraphicsShape arcPath;

        public _CircleGridLineView(IAxisView axisView, double tick, bool isMajor, IPoint center, double radius, double startAngle, double sweepAngle) : base(axisView, tick, isMajor) {
            this.arcCenter = center;
            this.arcRadius = radius;
            this.arcStartAngle = startAngle;
            // The path is built once from the constructor arguments, so later style or geometry
            // changes do not reach it.
            this.arcPath = new _PathGraphicsShape(_PathBuilder._defaultPathBuilder._buildArc(center.x, center.y, radius, startAngle, sweepAngle), PathFillType.evenOdd, LineCap.butt, LineJoin.miter, this._buildStyle(), null, null);
            this.arcSweepAngle = sweepAngle;
        }

        public override void _unvisualizeGridline(List<double> otherAxisLinePositions) {
        }

        protected override IShape _shape() {
            // The shape's width is raised to at least ds.d(28) when the stroke is thinner, which
            // makes a thin arc easier to target.
            double width = this._width < ds.d(28) ? ds.d(28) : this._width;

            return new _ArcShape(this.arcCenter, this.arcRadius, this.arcRadius, width, this.arcStartAngle, this.arcSweepAngle);
        }

        protected override _BaseShape _hitTestShape() {
            return null;
        }

        protected override void _drawView(IRender render, IRenderContext context) {
            render.drawGroup(this.isMajor ? "soldenix.bi.chart.gridline" : "soldenix.bi.chart.gridline", null, null, a => this.arcPath._draw(a));
        }

        /// <summary>
        /// Only views on the current z-level respond. A point inside the arc path yields a
        /// grid-line hit unless the prediction rejects it. A point outside falls through to the
        /// base test.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
            if (this._zLevel != currentZLevel) {
                return null;
            }

            if (this.arcPath._contains(point)) {
                IHitTestResult hitTestResult = new HitTestResult(point, this, this, ElementType.axisGridLine, null);

                if (prediction != null && !prediction.predicate(hitTestResult)) {
                    return null;
                }

                return hitTestResult;
            }

            return base._hitTest(point, currentZLevel, prediction);
        }
    }

    /// <summary>
    /// A grid line drawn as a polygon with one vertex per angle, all at the same radius from the
    /// centre.
    /// </summary>
    public class _PolygonalGridLineView : _BaseGridLineView {
        private readonly List<double> angleList;
        private readonly IPoint polygonCenter;
        private readonly double polygonRadius;

        public _PolygonalGridLineView(IAxisView axisView, double tick, bool isMajor, IPoint center, double radius, List<double> angles) : base(axisView, tick, isMajor) {
            this.polygonCenter = center;
            this.angleList = angles;
            this.polygonRadius = radius;
        }

        public override void _unvisualizeGridline(List<double> otherAxisLinePositions) {
        }

        private List<IPoint> buildGridLinePoints() {
            List<double> angles = this.angleList;
            List<IPoint> result = new List<IPoint>();

            // A null angle list yields no points, so an empty polyline is drawn.
            if (angles != null) {
                double radius = this.polygonRadius;

                for (int index = 0; index < angles.Count; index++) {
                    double angle = angles[index],
                           x = Math.cos(angle) * radius + this.polygonCenter.x,
                           y = Math.sin(angle) * radius + this.polygonCenter.y;

                    result.Add(DrawingFactory.buildPoint(x, y));
                }
            }

            return result;
        }

        protected override IShape _shape() {
            return new _PolygonalLineShape(this.polygonCenter, this.polygonRadius, this.angleList, this._width);
        }

        protected override _BaseShape _hitTestShape() {
            List<double> angles = this.angleList;
            List<IPoint> polygon = new List<IPoint>();
            // The hit band is at least ds.d(28) wide and centred on the polygon radius. For
            // example, radius 50 and width 28 give an inner radius of 36 and an outer radius of
            // 64.
            double width = this._width < ds.d(28) ? ds.d(28) : this._width,
                   minRadius = this.polygonRadius - width / 2,
                   maxRadius = this.polygonRadius + width / 2;

            // The band is the outer vertices in order followed by the inner vertices in reverse,
            // which forms one ring-shaped outline. With two or fewer angles the polygon stays
            // empty.
            if (angles.Count > 2) {
                int index;

                for (index = 0; index < angles.Count; index++) {
                    double angle = angles[index],
                           x = Math.cos(angle) * maxRadius + this.polygonCenter.x,
                           y = Math.sin(angle) * maxRadius + this.polygonCenter.y;

                    polygon.Add(DrawingFactory.buildPoint(x, y));
                }

                for (index = angles.Count - 1; index >= 0; index--) {
                    double angle = angles[index],
                           x = Math.cos(angle) * minRadius + this.polygonCenter.x,
                           y = Math.sin(angle) * minRadius + this.polygonCenter.y;

                    polygon.Add(DrawingFactory.buildPoint(x, y));
                }
            }

            return new _PolygonShape(polygon);
        }

        protected override void _drawView(IRender render, IRenderContext context) {
            string svgGroupClass = this.isMajor ? "soldenix.bi.chart.majorgridline" : "soldenix.bi.chart.minorgridline";
            // Style changes below are bracketed by beginTransform and restoreTransform, so they do
            // not leak into later drawing.
            render.beginTransform();

            _StyleUtility._clearStyle(render);

            // The calls run in a different order for major and minor lines. For major lines the
            // grid style option is applied after the axis style; for minor lines the axis style is
            // applied last. Where the two set the same property, the later call wins.
            if (this.isMajor) {
                _StyleUtility._applyStyle(render, this._defaultMajorGridStyle());

                this._applyAxisStyle(render);

                _OptionUtility._applyLineStyleFromStyleOption(render, this._majorGridStyle());
            } else {
                _StyleUtility._applyStyle(render, this._defaultMinorGridStyle());

                _OptionUtility._applyLineStyleFromStyleOption(render, this._minorGridStyle());

                this._applyAxisStyle(render);
            }

            List<IPoint> currentGridLinePoints = this.buildGridLinePoints();

            render.drawGroup(svgGroupClass, null, null, a => {
                // The fill is set to none only while the lines are drawn and is restored
                // afterwards, so the polyline is stroked without being filled.
                IColor originalFillStyle = a.fill;

                _StyleUtility._applyFill(a, _CssColor._none());

                // drawLines takes the x and y coordinates as two separate parallel arrays
                // projected from the same point list.
                a.drawLines(ArrayExtension.map<double, IPoint>(currentGridLinePoints, p => p.x), ArrayExtension.map<double, IPoint>(currentGridLinePoints, p => p.y), null, null);

                _StyleUtility._applyFill(a, originalFillStyle);
            });
            render.restoreTransform();
        }
    }
}
