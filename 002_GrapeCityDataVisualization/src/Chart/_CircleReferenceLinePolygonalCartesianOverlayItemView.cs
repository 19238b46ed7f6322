/*
 * Builds a circular reference line for a chart whose angular axis is drawn as a polygon: a
 * polyline with one vertex per angular tick, all at the radius the option's value maps to. During
 * layout the radius comes from the horizontal axis scale and the vertex angles from the vertical
 * radial axis ticks. `_buildPolyline` turns these into coordinate lists, and `_layoutContent`
 * pairs them into points stored as the item's shape. The radius is kept in a field so `_getRadius`
 * can report it once layout has run.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CircleReferenceLinePolygonalCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseReferenceLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, ICircleReferenceLineCartesianOverlayItemView
        where TOption : class, GrapeCity.DataVisualization.Options.IReferenceLineOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IReferenceLineCartesianOverlayView, IWithDefinition<TDefinition>, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        /// <summary>
        /// Radius in drawing units, set on each layout.
        /// </summary>
        private double _radius;

        public _CircleReferenceLinePolygonalCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice)
            : base(overlayView, overlayGroupView, slice)
        {
        }

        public double _getRadius()
        {
            return _radius;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            ICartesianGroupView groupView = _overlayGroupView._getCartesianGroupView();
            IAxisView horizontalAxis = groupView._horizontalAxisView();
            IAxisView verticalAxis = groupView._verticalAxisView();
            double? value = _value();
            // The option's value is mapped through the horizontal axis scale, so the radius is in
            // pixels from the axis centre.
            _radius = horizontalAxis._scaleModel._value(value).Value;
            IPolyline polyline = _buildPolyline(verticalAxis as IRadialAxisView, _radius);
            // Null lists stop layout and leave `___shape` as it was. The empty lists
            // `_buildPolyline` returns for an out-of-range radius still give a shape, but one with
            // no points.
            if (polyline._xs == null || polyline._ys == null)
            {
                return;
            }
            // Each x is paired with the y at the same index, so both lists must have equal length.
            List<IPoint> points = ArrayExtension.map<IPoint, double>(polyline._xs, (x, index) => DrawingFactory.buildPoint(x, ArrayExtension.get(polyline._ys, index)));
            ___shape = new _PolylineShape(points, getStrokeWidth());
        }

        private IPolyline _buildPolyline(IRadialAxisView axis, double radius)
        {
            // A radius below 0 or beyond the axis outer radius lies outside the plot, so no
            // vertices are produced.
            if (radius < 0 || radius > axis._radius)
            {
                return new _Polyline(new List<double>(), new List<double>());
            }
            List<double> ticks = axis._scaleModel._ticks();
            List<double> xs = new List<double>();
            List<double> ys = new List<double>();
            // Example: four ticks at angles 0, π/2, π and 3π/2, radius 50, centre (100,100) give
            // vertices (150,100), (100,150), (50,100) and (100,50).
            for (int i = 0; i < ticks.Count; i++)
            {
                double tick = ArrayExtension.get(ticks, i);
                double angle = axis._scaleModel._value(tick).Value;
                ArrayExtension.push(xs, Math.cos(angle) * radius + axis._cx);
                ArrayExtension.push(ys, Math.sin(angle) * radius + axis._cy);
            }
            return new _Polyline(xs, ys);
        }
    }
}
