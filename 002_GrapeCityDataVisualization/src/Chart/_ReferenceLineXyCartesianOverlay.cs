/*
 * Lays out reference-line overlay items on cartesian chart groups. Each class overrides
 * _layoutContent: it reads the group view's horizontal and vertical axis views, maps the item's
 * _value() through a scale model, and stores a _PolylineShape in ___shape. The XY variant draws a
 * straight line across the whole opposite axis. The polygonal variants treat the vertical axis as
 * an IRadialAxisView and draw either a ring through the tick angles or a ray between the inner and
 * outer radius. The radial circle variant builds an arc from many short segments. The circle
 * variants keep the radius from layout so _getRadius can return it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    #region 实现

    #region XyChart

    public class _ReferenceLineXyCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseReferenceLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IReferenceLineOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IReferenceLineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _ReferenceLineXyCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice) : base(overlayView, overlayGroupView, slice)
        {
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // Both lists are rebuilt on every layout so points from an earlier layout never carry
            // over into the new shape.
            ___xs = new List<double>();
            ___ys = new List<double>();
            var groupView = _overlayGroupView._getCartesianGroupView();
            var option = (IReferenceLineOverlayOption)_getOption();
            var horizontalScaleModel = groupView._horizontalAxisView();
            var verticalScaleModel = groupView._verticalAxisView();
            var value = _value();
            // The line is vertical (constant x) when exactly one of these holds. An X-axis line on
            // unswapped axes is vertical, but on swapped axes it becomes horizontal.
            if (_xor(_isSwapedAxes(), option.axis == AxisType.X))
            {
                // Start comes from the axis maximum and end from its minimum, so the line spans
                // the full visible range of the other axis.
                var yStart = verticalScaleModel._scaleModel._value(verticalScaleModel._scaleModel._maximum);
                var yEnd = verticalScaleModel._scaleModel._value(verticalScaleModel._scaleModel._minimum);
                var xValue = horizontalScaleModel._scaleModel._value(value);
                // If any of the three mapped values is null, the lists stay empty and the shape is
                // built with no points.
                if (yStart.HasValue && yEnd.HasValue && xValue.HasValue)
                {
                    ___xs.push(xValue.Value);
                    ___xs.push(xValue.Value);
                    ___ys.push(yStart.Value);
                    ___ys.push(yEnd.Value);
                }
            }
            else
            {
                var xStart = horizontalScaleModel._scaleModel._value(horizontalScaleModel._scaleModel._maximum);
                var xEnd = horizontalScaleModel._scaleModel._value(horizontalScaleModel._scaleModel._minimum);
                var yValue = verticalScaleModel._scaleModel._value(value);
                if (xStart.HasValue && xEnd.HasValue && yValue.HasValue)
                {
                    ___xs.push(xStart.Value);
                    ___xs.push(xEnd.Value);
                    ___ys.push(yValue.Value);
                    ___ys.push(yValue.Value);
                }
            }
            // Points are formed by pairing ___xs[i] with ___ys[i], so both lists must have the
            // same length.
            var points = ___xs.map((x, i) => DrawingFactory.buildPoint(x, ___ys[i]));
            ___shape = new _PolylineShape(points, getStrokeWidth());
        }
    }

    public class _CircleReferenceLinePolygonalCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseReferenceLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, ICircleReferenceLineCartesianOverlayItemView
        where TOption : class, IReferenceLineOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IReferenceLineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _CircleReferenceLinePolygonalCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice) : base(overlayView, overlayGroupView, slice)
        {
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            var groupView = _overlayGroupView._getCartesianGroupView();
            var horizontalScaleModel = groupView._horizontalAxisView();
            var verticalScaleModel = groupView._verticalAxisView();
            var value = _value();
            // The value is mapped through the horizontal scale to a pixel radius and kept in the
            // field that _getRadius returns.
            radius = horizontalScaleModel._scaleModel._value(value).Value;
            var polyline = calcPolyline(verticalScaleModel as IRadialAxisView, radius);
            // calcPolyline returns empty lists rather than null when the radius is out of range,
            // so in that case this guard does not return and an empty shape is built.
            if (polyline._xs == null || polyline._ys == null)
            {
                return;
            }
            var points = polyline._xs.map((x, i) => DrawingFactory.buildPoint(x, polyline._ys[i]));
            ___shape = new _PolylineShape(points, getStrokeWidth());
        }

        private IPolyline calcPolyline(IRadialAxisView scaleModel, double radius)
        {
            // A radius below zero or beyond the axis radius gives no vertices.
            if (radius < 0 || radius > scaleModel._radius)
            {
                return new _Polyline(new List<double>(), new List<double>());
            }
            var _xs = new List<double>();
            var _ys = new List<double>();
            var ticks = scaleModel._scaleModel._ticks();
            // Each tick gives one vertex at its mapped angle and the given radius around (_cx,
            // _cy). Five ticks therefore give five vertices, the polygonal counterpart of a
            // circle. The first vertex is not repeated at the end.
            for (var i = 0; i < ticks.Count; i++)
            {
                var x = ticks[i];
                var angle = scaleModel._scaleModel._value(x).Value;
                _ys.push(Math.sin(angle) * radius + scaleModel._cy);
                _xs.push(Math.cos(angle) * radius + scaleModel._cx);
            }
            return new _Polyline(_xs, _ys);
        }
        double radius;
        public double _getRadius()
        {
            return radius;
        }
    }

    public class _RayReferenceLinePolygonalCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseReferenceLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, IReferenceLineOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IReferenceLineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _RayReferenceLinePolygonalCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice) : base(overlayView, overlayGroupView, slice)
        {
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            ___xs = new List<double>();
            ___ys = new List<double>();
            var value = _value();
            var groupView = _overlayGroupView._getCartesianGroupView();
            var verticalScaleModel = groupView._verticalAxisView();
            // The vertical scale here yields an angle, not a pixel distance; a null result leaves
            // both lists empty.
            var verticalScale = verticalScaleModel._scaleModel._value(value);
            var isReversed = verticalScaleModel._scaleModel._getReversed();
            if (verticalScale != null)
            {
                var polyline = calcPolyline(verticalScale.Value, groupView._verticalAxisView() as IRadialAxisView, isReversed);
                this.___xs = polyline._xs;
                this.___ys = polyline._ys;
            }
            var points = ___xs.map((x, i) => DrawingFactory.buildPoint(x, ___ys[i]));
            ___shape = new _PolylineShape(points, getStrokeWidth());
        }

        private IPolyline calcPolyline(double angle, IRadialAxisView scaleModel, bool isReversed)
        {
            var startAngle = scaleModel._startAngle();
            var endAngle = startAngle + scaleModel._sweep;
            // An angle outside [startAngle, startAngle + sweep] yields an empty polyline and
            // therefore an empty shape.
            if (angle < startAngle || angle > endAngle)
            {
                return new _Polyline(new List<double>(), new List<double>());
            }
            var ticks = scaleModel._scaleModel._ticks().slice();
            var tickStart = 0;
            var tickEnd = ticks.Count - 1;
            // When the axis is reversed, the ticks are walked in reverse order.
            if (isReversed)
            {
                ticks.reverse();
            }
            // This finds tickStart, the last tick whose angle is not above the target, and
            // tickEnd, the first tick whose angle is above it. With tick angles 0, 1.0, 2.0 and
            // angle 1.5, tickStart is 1 and tickEnd is 2. If no tick exceeds the angle, tickEnd
            // stays the last index.
            for (var j = 0; j < ticks.Count; j++)
            {
                var x = ticks[j];
                var _angle = scaleModel._scaleModel._value(x).Value;
                if (_angle > angle)
                {
                    tickEnd = j;
                    break;
                }
                tickStart = j;
            }
            var xs = new List<double>();
            var ys = new List<double>();
            var tickAngleStart = scaleModel._scaleModel._value(ticks[tickStart]).Value;
            var tickAngleEnd = scaleModel._scaleModel._value(ticks[tickEnd]).Value;
            var radius = scaleModel._radius;
            var innerRadius = scaleModel._innerRadius * radius;
            var tickAngleDelta = tickAngleEnd - tickAngleStart;
            // d pulls the ray's end in from the circle onto the straight edge joining the two tick
            // vertices, matching the polygonal ring. For a tick gap of 1.0 and a ray at its
            // midpoint, d = cos(0.5)/cos(0) ≈ 0.878. For a ray on a tick, d = cos(0.5)/cos(0.5) =
            // 1.
            var d = Math.cos(tickAngleDelta / 2) / Math.cos(Math.abs(tickAngleEnd - angle - tickAngleDelta / 2));
            // The outer end lies at the scaled outer radius.
            xs.push(Math.cos(angle) * d * radius + scaleModel._cx);
            ys.push(Math.sin(angle) * d * radius + scaleModel._cy);

            // _innerRadius is used as a fraction of the outer radius. The same d applies, so the
            // inner end sits on the inner polygon edge along the same angle.
            xs.push(Math.cos(angle) * d * innerRadius + scaleModel._cx);
            ys.push(Math.sin(angle) * d * innerRadius + scaleModel._cy);
            return new _Polyline(xs, ys);
        }
    }

    public class _CircleReferenceLineRadialCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseReferenceLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, ICircleReferenceLineCartesianOverlayItemView
        where TOption : class, IReferenceLineOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IReferenceLineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        public _CircleReferenceLineRadialCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice) : base(overlayView, overlayGroupView, slice)
        {
        }
        double radius;
        double startAngle;
        double sweepAngle;
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            var groupView = _overlayGroupView._getCartesianGroupView();
            var horizontalScaleModel = groupView._horizontalAxisView();
            var verticalScaleModel = groupView._verticalAxisView();
            var value = _value();
            // The horizontal axis supplies the pixel radius, and the vertical axis's minimum and
            // maximum supply the arc's start angle and sweep.
            radius = horizontalScaleModel._scaleModel._value(value).Value;
            startAngle = verticalScaleModel._scaleModel._value(verticalScaleModel._scaleModel._minimum).Value;
            sweepAngle = verticalScaleModel._scaleModel._value(verticalScaleModel._scaleModel._maximum).Value - startAngle;
            // A zero sweep leaves ___shape untouched and draws no arc.
            if (sweepAngle == 0)
            {
                return;
            }
            var cx = groupView._cx();
            var cy = groupView._cy();
            ___shape = _createPolylineShape(cx, cy, this.radius, this.startAngle, this.sweepAngle, getStrokeWidth());
        }

        /// <summary>
        /// The method steps from startAngle in increments of sweepAngle / density and emits one
        /// point per step. The final step is clamped to exactly startAngle + sweepAngle, so the arc
        /// ends on the end angle. A sweep of 2π with the default density gives about 601 points.
        /// </summary>
        public IPolylineShape _createPolylineShape(double cx, double cy, double radius, double startAngle, double sweepAngle, double? strokeWidth, double density = 600)
        {
            var points = new List<IPoint>();
            var angle = startAngle;
            var deltaAngle = sweepAngle / density;
            while (true)
            {
                // With a negative sweep, this test is already true on the first pass, so the
                // result is a single point at startAngle + sweepAngle.
                if (angle - startAngle >= sweepAngle)
                {
                    angle = startAngle + sweepAngle;
                }
                points.push(DrawingFactory.buildPoint(cx + Math.cos(angle) * radius, cy + Math.sin(angle) * radius));
                // Breaking only after the clamped point is pushed ensures the end point is
                // included.
                if (angle - startAngle >= sweepAngle)
                {
                    break;
                }
                angle += deltaAngle;
            }

            return new _PolylineShape(points, strokeWidth);
        }
        public double _getRadius()
        {
            return radius;
        }
    }

    #endregion

    #endregion

}
