/*
 * Draws a reference line on a radial chart as a straight ray: the reference value picks an angle,
 * and the line runs from the outer radius to the inner radius at that angle around the group's
 * centre. The layout step computes the two end points and stores them as a polyline shape.
 */
using Brush = System.String;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.Components._ComponentFactory;

namespace GrapeCity.DataVisualization.Chart {
    public class _RayReferenceLineRadialCartesianOverlayItemView<TOption, TDefinition, TOwnerView>:
        _BaseReferenceLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView> where TOption : class, IReferenceLineOverlayOption
            where TDefinition : class, IOverlayDefinition
            where TOwnerView : class, IReferenceLineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption> {

        public _RayReferenceLineRadialCartesianOverlayItemView(TOwnerView overlayView,
            ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice)
            : base(overlayView, overlayGroupView, slice) {
        }
        protected override void _layoutContent(IRender render, IRenderContext context) {
            var groupView = _overlayGroupView._getCartesianGroupView();
            var horizontalAxisView = groupView._horizontalAxisView();
            var verticalAxisView = groupView._verticalAxisView();

            var valueOfReferenceLine = this._value();

            var cx = groupView._cx();
            var cy = groupView._cy();

            List<double> xs = new List<double>(), ys = new List<double>();
            var minRadiusValue = horizontalAxisView._scaleModel._minimum;
            var maxRadiusValue = horizontalAxisView._scaleModel._maximum;

            // The horizontal axis acts as the radius scale: its maximum maps to the outer end and
            // its minimum to the inner end.
            var radius = horizontalAxisView._scaleModel._value(maxRadiusValue);
            var innerRadius = horizontalAxisView._scaleModel._value(minRadiusValue);
            // The vertical axis acts as the angle scale, so the reference value becomes the angle
            // of the ray.
            var angle = verticalAxisView._scaleModel._value(valueOfReferenceLine);

            // If any of the three scaled values is null, xs and ys stay empty, so the polyline
            // gets no points from them.
            if (radius != null) {
                if (innerRadius != null) {
                    if (angle != null) {
                        // Index 0 is the outer end and index 1 the inner end; for example, angle
                        // 0, radius 100, inner radius 20 and centre (50, 50) give (150, 50) and
                        // (70, 50).
                        _Utility._assignValueToArray<double>(xs, 0, Math.cos(angle.Value) * radius.Value + cx, 2);
                        _Utility._assignValueToArray<double>(xs, 1, Math.cos(angle.Value) * innerRadius.Value + cx, 2);
                        _Utility._assignValueToArray<double>(ys, 0, Math.sin(angle.Value) * radius.Value + cy, 2);
                        _Utility._assignValueToArray<double>(ys, 1, Math.sin(angle.Value) * innerRadius.Value + cy, 2);
                    }
                }
            }
            
            // Each point pairs xs[i] with ys[i] at the same index.
            var pointArray = ArrayExtension.map<IPoint, double>(xs, (x, i) => DrawingFactory.buildPoint(x, ArrayExtension.@get<double>(ys, i)));

            this._shape = new _PolylineShape(pointArray, this.getStrokeWidth());
        }

    }
}
