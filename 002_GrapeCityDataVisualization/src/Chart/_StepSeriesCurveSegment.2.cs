/*
 * Builds a cartesian step curve segment from a run of symbol points: points with a missing or NaN
 * coordinate are dropped, and the rest are handed to a step line together with the step type and
 * the axis-swap flag. The step line's coordinates and per-segment lists become this segment's
 * points and segments.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _StepSeriesCurveSegment<TSymbolPoint> : _BaseSeriesCurveSegment<ISeriesCurve, TSymbolPoint>, ILineAspectSeriesCurveSegment
     where TSymbolPoint : ISymbolPoint
    {
        public _StepSeriesCurveSegment(ISeriesCurve owner, List<TSymbolPoint> pointViews, IStyle style, LineAspect lineAspect, bool swapAxes)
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

            var lineType = _lineAspectToStepLineType(lineAspect);
            // A line aspect with no step type gives an empty segment rather than an error.
            if (lineType != null)
            {
                var line = new _StepLine(xs, ys, lineType, swapAxes);
                _points = _createPoints(line._xs, line._ys);
                _segmentXs = line._getSegmentXs();
                _segmentYs = line._getSegmentYs();
            }
            else
            {
                _points = new List<IPoint>();
                _segmentXs = new List<List<double>>();
                _segmentYs = new List<List<double>>();
            }
        }
    }
}
