/*
 * Builds a straight-line curve segment from the valid symbol points. Each consecutive pair of
 * points becomes its own two-point sub-segment for hit testing.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _DefaultSeriesCurveSegment<TSymbolPoint>
        : _BaseSeriesCurveSegment<ISeriesCurve, TSymbolPoint>
        , ILineAspectSeriesCurveSegment
        where TSymbolPoint : ISymbolPoint
    {
        public _DefaultSeriesCurveSegment(ISeriesCurve owner, List<TSymbolPoint> pointViews, IStyle style) : base(owner, pointViews, style)
        {
            this._points = new List<IPoint>();
            _symbolPoints.forEach(a =>
            {
                var x = a._getX();
                var y = a._getY();

                // Points with a missing or NaN coordinate are dropped, and the points on either
                // side of them are joined directly.
                if (x != null && y != null && !double.IsNaN(x.Value) && !double.IsNaN(y.Value))
                {
                    this._points.push(DrawingFactory.buildPoint(x.Value, y.Value));
                }
            });

            this._segmentXs = new List<List<double>>();
            this._segmentYs = new List<List<double>>();
            // n points give n-1 segments. For points A, B and C, _segmentXs is [[Ax,Bx],[Bx,Cx]].
            // With fewer than two points there are no segments, and _isEmpty returns true.
            for (var i = 0; i < _points.Count - 1; i++)
            {
                var curveSegment = new List<IPoint> { _points[i], _points[i + 1] };
                this._segmentXs.push(new[] {
                    curveSegment.map(cs => cs.x)
                });
                this._segmentYs.push(new[] {
                    curveSegment.map(cs => cs.y)
                });
            }
        }
    }
}
