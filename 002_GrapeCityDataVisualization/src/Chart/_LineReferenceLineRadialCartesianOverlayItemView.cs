/*
 * Draws a radial chart's reference line as one segment along a single angle. The vertical axis
 * scale turns the reference value into an angle, and the horizontal axis maximum and minimum give
 * the outer and inner radii. Both ends are placed around the group's center and joined into a
 * polyline.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineReferenceLineRadialCartesianOverlayItemView : _BaseReferenceLineCartesianOverlayItemView
    {
        public _LineReferenceLineRadialCartesianOverlayItemView(IReferenceLineCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice) : base(overlayView, overlayGroupView, slice)
        {
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            ___xs = new List<double>();

            if (true)
            {
                var cartesianGroupView = _overlayGroupView._getCartesianGroupView();
                var horizontalAxisView = cartesianGroupView._horizontalAxisView();
                var verticalAxisView = cartesianGroupView._verticalAxisView();
                var v = _value();
                double cx = cartesianGroupView._cx();
                double cy = cartesianGroupView._cy();

                // The outer end's radius is the scaled horizontal axis maximum, and the inner
                // end's radius is the scaled minimum.
                var rx = horizontalAxisView._scaleModel._value(horizontalAxisView._scaleModel._maximum);
                ___ys = new List<double>();

                if (true)
                {
                    var ry2 = horizontalAxisView._scaleModel._value(horizontalAxisView._scaleModel._minimum);
                    var thetaRad = verticalAxisView._scaleModel._value(v);

                    // If any scaled value is null, no points are stored and the polyline is built
                    // from empty lists.
                    if (rx != null && ry2 != null && thetaRad != null)
                    {
                        // For example, angle 0, radius 100 and center (50, 50) give the point
                        // (150, 50).
                        _Utility._assignValueToArray(___xs, 0, Math.cos(thetaRad) * rx.Value + cx, 0);
                        _Utility._assignValueToArray(___ys, 0, Math.sin(thetaRad) * rx.Value + cy, 0);

                        _Utility._assignValueToArray(___xs, 1, Math.cos(thetaRad) * ry2.Value + cx, 0);
                        _Utility._assignValueToArray(___ys, 1, Math.sin(thetaRad) * ry2.Value + cy, 0);
                    }
                }

                // Each x is paired with the y at the same index, and both lists are filled
                // together, so their lengths match.
                var points = ___xs.map((x, i) => DrawingFactory.buildPoint(x, ___ys[i]));
                
                ___shape = new _PolylineShape(points, getStrokeWidth());
            }
        }
    }
}
