/*
 * Draws a circular reference line for a round angular axis as an arc approximated by many polyline
 * points. Layout takes the radius from the horizontal axis scale. It takes the start angle and
 * sweep from where the vertical axis scale maps its minimum and maximum. `_createPolylineShape`
 * then samples the arc between those angles around the group's centre. The radius is stored so
 * `_getRadius` can report it after layout.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CircleReferenceLineRadialCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseReferenceLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, ICircleReferenceLineCartesianOverlayItemView
        where TOption : class, GrapeCity.DataVisualization.Options.IReferenceLineOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IReferenceLineCartesianOverlayView, IWithDefinition<TDefinition>, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        private double _radius;
        private double _startAngle;
        private double _sweepAngle;

        public _CircleReferenceLineRadialCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice)
            : base(overlayView, overlayGroupView, slice)
        {
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            ICartesianGroupView groupView = _overlayGroupView._getCartesianGroupView();
            IAxisView horizontalAxis = groupView._horizontalAxisView();
            IAxisView verticalAxis = groupView._verticalAxisView();
            double? value = _value();
            _radius = horizontalAxis._scaleModel._value(value).Value;
            // The arc spans the whole angular axis, from the angle of the scale minimum to the
            // angle of the scale maximum.
            _startAngle = verticalAxis._scaleModel._value(verticalAxis._scaleModel._minimum).Value;
            _sweepAngle = verticalAxis._scaleModel._value(verticalAxis._scaleModel._maximum).Value - _startAngle;
            // A zero sweep builds no arc and leaves `___shape` unchanged.
            if (_sweepAngle == 0)
            {
                return;
            }
            ___shape = _createPolylineShape(groupView._cx(), groupView._cy(), _radius, _startAngle, _sweepAngle, getStrokeWidth());
        }

        public IPolylineShape _createPolylineShape(double cx, double cy, double radius, double startAngle, double sweepAngle, double? strokeWidth, double density = 600d)
        {
            List<IPoint> points = new List<IPoint>();
            double angle = startAngle;
            // With the default density of 600 and a positive sweep, the loop normally emits 601
            // points: the start, 599 intermediate angles and the exact end.
            double step = sweepAngle / density;
            while (true)
            {
                // Clamping puts the final point exactly on the end angle, so floating-point drift
                // in `angle += step` cannot overshoot the arc.
                if (angle - startAngle >= sweepAngle)
                {
                    angle = startAngle + sweepAngle;
                }
                ArrayExtension.push(points, DrawingFactory.buildPoint(cx + Math.cos(angle) * radius, cy + Math.sin(angle) * radius));
                // The check comes after the push so the end point is included before the loop
                // stops.
                if (angle - startAngle >= sweepAngle)
                {
                    break;
                }
                angle += step;
            }
            return new _PolylineShape(points, strokeWidth);
        }

        public double _getRadius()
        {
            return _radius;
        }
    }
}
