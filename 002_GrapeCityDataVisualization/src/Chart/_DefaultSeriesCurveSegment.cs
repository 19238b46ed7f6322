/*
 * Builds a straight-line curve segment: the anchor coordinates become points, and each pair of
 * neighbouring points forms one two-point segment whose x and y values are stored in separate
 * lists.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _DefaultSeriesCurveSegment<TLocation> : _BaseSeriesCurveSegment<ISeriesCurve<TLocation, ILineAspectSeriesCurveSegment<TLocation>>, TLocation, ILineAspectSeriesCurveSegment<TLocation>>, ILineAspectSeriesCurveSegment<TLocation>
        where TLocation : class, IDataPointXyLocation
    {
        public _DefaultSeriesCurveSegment(ISeriesCurve<TLocation, ILineAspectSeriesCurveSegment<TLocation>> owner, System.Collections.Generic.IReadOnlyList<TLocation> locations, IStyle style) : base(owner, locations, style)
        {
            _points = _createPoints(_anchorXs, _anchorYs);

            _segmentXs = new List<List<double>>();
            _segmentYs = new List<List<double>>();

            // For n points this gives n-1 segments; for example, 4 points give 3. With zero or one
            // point the loop never runs and both segment lists stay empty.
            for (var i = 0; i < _points.Count - 1; i += 1)
            {
                var segPoints = new List<IPoint>() { _points[i], _points[i + 1] };

                _segmentXs.push(new List<double>[] { segPoints.map(p => p.x) });
                _segmentYs.push(new List<double>[] { segPoints.map(p => p.y) });
            }
        }
    }
}
