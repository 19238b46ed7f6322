/*
 * Lays out a straight ray reference line on a round angular grid. The line is a two-point segment
 * along the angle the option's value maps to on the vertical axis. It runs from the radius of the
 * horizontal axis maximum to the radius of its minimum, around the group's centre. The coordinate
 * lists are reset on each layout and filled only when both radii and the angle exist. Otherwise
 * the shape gets no points.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RayReferenceLineRadialCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseReferenceLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, GrapeCity.DataVisualization.Options.IReferenceLineOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IReferenceLineCartesianOverlayView, IWithDefinition<TDefinition>, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        public _RayReferenceLineRadialCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice)
            : base(overlayView, overlayGroupView, slice)
        {
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // Resetting first means a missing radius or angle yields an empty shape rather than
            // stale coordinates.
            ___xs = new List<double>();
            ___ys = new List<double>();
            ICartesianGroupView groupView = _overlayGroupView._getCartesianGroupView();
            IAxisView horizontalAxis = groupView._horizontalAxisView();
            IAxisView verticalAxis = groupView._verticalAxisView();
            double? value = _value();
            double cx = groupView._cx();
            double cy = groupView._cy();
            // Outer and inner radii are where the horizontal axis scale maps its maximum and
            // minimum.
            double? maxRadius = horizontalAxis._scaleModel._value(horizontalAxis._scaleModel._maximum);
            double? minRadius = horizontalAxis._scaleModel._value(horizontalAxis._scaleModel._minimum);
            double? angle = verticalAxis._scaleModel._value(value);
            if (maxRadius.HasValue && minRadius.HasValue && angle.HasValue)
            {
                // Index 0 holds the outer end and index 1 the inner end. Example: angle 0, radii
                // 100 and 20, centre (200,150) give xs [300, 220] and ys [150, 150].
                _Utility._assignValueToArray<double>(___xs, 0, Math.cos(angle.Value) * maxRadius.Value + cx, 2);
                _Utility._assignValueToArray<double>(___xs, 1, Math.cos(angle.Value) * minRadius.Value + cx, 2);
                _Utility._assignValueToArray<double>(___ys, 0, Math.sin(angle.Value) * maxRadius.Value + cy, 2);
                _Utility._assignValueToArray<double>(___ys, 1, Math.sin(angle.Value) * minRadius.Value + cy, 2);
            }
            // Points are built by pairing each x with the y at the same index through
            // `_buildPoint`.
            List<IPoint> points = ArrayExtension.map<IPoint, double>(___xs, _buildPoint);
            ___shape = new _PolylineShape(points, getStrokeWidth());
        }

        private IPoint _buildPoint(double x, int index)
        {
            return DrawingFactory.buildPoint(x, ArrayExtension.get(___ys, index));
        }
    }
}
