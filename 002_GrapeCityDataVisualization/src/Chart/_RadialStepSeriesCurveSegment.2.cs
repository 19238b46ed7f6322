/*
 * Turns a run of symbol points into a radial step curve segment: points with a missing or NaN
 * coordinate are dropped, and the remaining coordinates go to a radial step line built around the
 * given centre. That line's coordinates and per-segment coordinate lists become this segment's
 * points and segments. When the line aspect maps to no step type, the segment ends up with empty
 * point and segment lists.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _RadialStepSeriesCurveSegment<TSymbolPoint> : _BaseSeriesCurveSegment<ISeriesCurve, TSymbolPoint>, ILineAspectSeriesCurveSegment
        where TSymbolPoint : ISymbolPoint
    {
        public _RadialStepSeriesCurveSegment(ISeriesCurve owner, List<TSymbolPoint> pointViews, IStyle style, LineAspect lineAspect, bool swapAxes, double radialCenterX, double radialCenterY)
            : base(owner, pointViews, style)
        {
            var xs = new List<double>();
            var ys = new List<double>();
            _symbolPoints.forEach(a =>
            {
                var x = a._getX();
                var y = a._getY();
                // Keeps xs and ys index-aligned by adding both or neither.
                if (x != null && y != null && !Functions.isNaN(x) && !Functions.isNaN(y))
                {
                    xs.push(x.Value);
                    ys.push(y.Value);
                }
            });

            var lineType = _lineAspectToStepLineType(lineAspect);
            if (lineType != null)
            {
                var line = new _RadialStepLine(xs, ys, lineType, swapAxes, radialCenterX, radialCenterY);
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
