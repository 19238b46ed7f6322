/*
 * Builds a spline curve segment from a run of symbol points: points with a missing or NaN
 * coordinate are dropped, the owner curve supplies the neighbouring points before the first and
 * after the last point view, and the spline's coordinates and per-segment lists become this
 * segment's points and segments.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _SplineSeriesCurveSegment<TSymbolPoint> : _BaseSeriesCurveSegment<ISeriesCurve, TSymbolPoint>, ILineAspectSeriesCurveSegment
        where TSymbolPoint : ISymbolPoint
    {
        public _SplineSeriesCurveSegment(ISeriesCurve owner, List<TSymbolPoint> pointViews, IStyle style)
            : base(owner, pointViews, style)
        {
            var xs = new List<double>();
            var ys = new List<double>();
            _symbolPoints.forEach(a =>
            {
                var x = a._getX();
                var y = a._getY();
                if (x != null && y != null && !Functions.isNaN(x) && !Functions.isNaN(y))
                {
                    xs.push(x.Value);
                    ys.push(y.Value);
                }
            });

            // Indexes the first and last entries, so pointViews must not be empty; neighbours are
            // looked up from the unfiltered point views.
            var prepoints = _owner._getPrePoint(pointViews[0], true);
            var prePoint = _fromLocation(prepoints);
            var nextpoints = _owner._getNextPoint(pointViews[pointViews.Count - 1], true);
            var nextPoint = _fromLocation(nextpoints);
            var line = new _SplineCurve(xs, ys, prePoint, nextPoint);
            _points = _createPoints(line._xs, line._ys);
            _segmentXs = line._getSegmentXs();
            _segmentYs = line._getSegmentYs();
        }
    }
}
