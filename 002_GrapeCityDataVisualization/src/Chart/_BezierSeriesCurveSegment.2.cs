/*
 * Builds a smoothed curve segment. Its valid symbol points go to _BezierCurve, along with the
 * owner's points just before and after the segment when those exist. The curve's sampled
 * coordinates become the drawable points, and its segment lists are used for hit testing.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _BezierSeriesCurveSegment<TSymbolPoint>
        : _BaseSeriesCurveSegment<ISeriesCurve, TSymbolPoint>
        , ILineAspectSeriesCurveSegment
        where TSymbolPoint : ISymbolPoint
    {
        public _BezierSeriesCurveSegment(ISeriesCurve owner, List<TSymbolPoint> pointViews, IStyle style) : base(owner, pointViews, style)
        {
            var xs = new List<double>();
            var ys = new List<double>();

            this._symbolPoints.forEach(a =>
            {
                var x = a._getX();
                var y = a._getY();

                // Symbol points with a missing or NaN coordinate are skipped, so the curve passes
                // only through valid points.
                if (x != null && y != null && !double.IsNaN(x.Value) && !double.IsNaN(y.Value))
                {
                    xs.push(x.Value);
                    ys.push(y.Value);
                }
            });

            // Reading pointViews[0] and the last entry requires a non-empty list. When the owner
            // has no valid neighbour, _fromLocation gives null.
            var prePoint = this._fromLocation(this._owner._getPrePoint(pointViews[0], true));

            var nextPoint = this._fromLocation(this._owner._getNextPoint(pointViews[pointViews.Count - 1], true));

            var curve = new _BezierCurve(xs, ys, prePoint, nextPoint);

            this._points = this._createPoints(curve._xs, curve._ys);
            this._segmentXs = curve._getSegmentXs();
            this._segmentYs = curve._getSegmentYs();
        }
    }
}
