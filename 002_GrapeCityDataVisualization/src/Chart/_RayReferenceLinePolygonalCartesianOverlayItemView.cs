/*
 * Lays out a straight ray reference line across a polygonal angular grid. The ray runs along the
 * angle the option's value maps to on the vertical axis, from the outer polygon edge inward to the
 * inner polygon edge. `_layoutContent` resets the coordinate lists and maps the value to an angle.
 * When the angle exists, `_buildRay` finds the two ticks around it and shortens the radii so both
 * endpoints land on the straight edge between those ticks rather than on a circle. The resulting
 * xs and ys are paired index by index into the polyline shape.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RayReferenceLinePolygonalCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseReferenceLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, GrapeCity.DataVisualization.Options.IReferenceLineOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IReferenceLineCartesianOverlayView, IWithDefinition<TDefinition>, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        public _RayReferenceLinePolygonalCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice)
            : base(overlayView, overlayGroupView, slice)
        {
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // Resetting first means a value with no angle yields a shape with zero points rather
            // than stale coordinates.
            ___xs = new List<double>();
            ___ys = new List<double>();
            ICartesianGroupView groupView = _overlayGroupView._getCartesianGroupView();
            IAxisView verticalAxis = groupView._verticalAxisView();
            double? value = _value();
            double? angle = verticalAxis._scaleModel._value(value);
            if (angle.HasValue)
            {
                IPolyline polyline = _buildRay(angle.Value, groupView._verticalAxisView() as IRadialAxisView, verticalAxis._scaleModel._getReversed());
                ___xs = polyline._xs;
                ___ys = polyline._ys;
            }
            List<IPoint> points = ArrayExtension.map<IPoint, double>(___xs, _buildPoint);
            ___shape = new _PolylineShape(points, getStrokeWidth());
        }

        private IPolyline _buildRay(double angle, IRadialAxisView axis, bool reversed)
        {
            double startAngle = axis._startAngle();
            double endAngle = startAngle + axis._sweep;
            // Angles outside the axis span from `_startAngle()` to `_startAngle() + _sweep`
            // produce an empty ray.
            if (angle < startAngle || angle > endAngle)
            {
                return new _Polyline(new List<double>(), new List<double>());
            }
            List<double> ticks = ArrayExtension.slice(axis._scaleModel._ticks());
            int startIndex = 0;
            int endIndex = ticks.Count - 1;
            // The tick order is flipped for a reversed scale before the search below, which scans
            // for the first tick whose angle exceeds the target.
            if (reversed)
            {
                ArrayExtension.reverse(ticks);
            }
            // After the loop, `startIndex` is the last tick at or below the angle and `endIndex`
            // the first above it. If no tick is above, both end up at the last index, the segment
            // angle is 0, and the scale is computed from the angle's distance to that tick alone.
            for (int i = 0; i < ticks.Count; i++)
            {
                double tick = ArrayExtension.get(ticks, i);
                double? tickAngle = axis._scaleModel._value(tick);
                if (tickAngle.Value > angle)
                {
                    endIndex = i;
                    break;
                }
                startIndex = i;
            }
            List<double> xs = new List<double>();
            List<double> ys = new List<double>();
            double outerRadius = axis._radius;
            // `_innerRadius` is a fraction of the outer radius: outer 100 with 0.3 gives an inner
            // radius of 30.
            double innerRadius = axis._innerRadius * outerRadius;
            double endTickAngle = axis._scaleModel._value(ArrayExtension.get(ticks, endIndex)).Value;
            double startTickAngle = axis._scaleModel._value(ArrayExtension.get(ticks, startIndex)).Value;
            double segmentAngle = endTickAngle - startTickAngle;
            // The polygon edge between the two ticks is a chord, and its distance from the centre
            // along the ray is cos(half segment) / cos(offset from the chord's midpoint angle).
            // Example: ticks at 0 and π/2 with the angle at π/4 give offset 0 and scale ≈0.707,
            // the edge midpoint. With the angle at 0 the offset is π/4 and the scale is 1, a
            // vertex.
            double scale = Math.cos(segmentAngle / 2) / Math.cos(Math.abs(endTickAngle - angle - segmentAngle / 2));
            // The first point is on the outer polygon edge and the second on the inner one, both
            // at the same scaled angle.
            ArrayExtension.push(xs, Math.cos(angle) * scale * outerRadius + axis._cx);
            ArrayExtension.push(ys, Math.sin(angle) * scale * outerRadius + axis._cy);
            ArrayExtension.push(xs, Math.cos(angle) * scale * innerRadius + axis._cx);
            ArrayExtension.push(ys, Math.sin(angle) * scale * innerRadius + axis._cy);
            return new _Polyline(xs, ys);
        }

        /// <summary>
        /// Serves as the map callback: it pairs x with the y at the same index in `___ys`.
        /// </summary>
        private IPoint _buildPoint(double x, int index)
        {
            return DrawingFactory.buildPoint(x, ArrayExtension.get(___ys, index));
        }
    }
}
