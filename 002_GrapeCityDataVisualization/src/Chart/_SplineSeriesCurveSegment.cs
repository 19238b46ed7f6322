/*
 * Builds a spline curve segment whose shape at each end is guided by the owner curve's
 * neighbouring locations just outside the segment. Those two neighbours are stored as auxiliary
 * control points. They are passed to the spline curve along with the anchors and exposed through
 * the getters.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _SplineSeriesCurveSegment<TLocation> : _BaseSeriesCurveSegment<ISeriesCurve<TLocation, ILineAspectSeriesCurveSegment<TLocation>>, TLocation, ILineAspectSeriesCurveSegment<TLocation>>, ILineAspectSeriesCurveSegment<TLocation>, IWithAuxiliaryControlPoint
        where TLocation : class, IDataPointXyLocation
    {
        private readonly IXyLocation _startAuxiliaryControlPoint;
        private readonly IXyLocation _endAuxiliaryControlPoint;

        public _SplineSeriesCurveSegment(ISeriesCurve<TLocation, ILineAspectSeriesCurveSegment<TLocation>> owner, System.Collections.Generic.IReadOnlyList<TLocation> locations, IStyle style) : base(owner, locations, style)
        {
            var ownerLocations = _owner._getLocations();

            var firstLocation = locations.get(0);
            var lastLocation = locations.get(locations.Count - 1);

            // Example: if the owner holds five locations and this segment covers indices 1 to 3,
            // the start control point is index 0 and the end one is index 4. A segment that starts
            // at index 0, or is not found (-1), gets no start point.
            var firstIndex = ownerLocations.indexOf(firstLocation);
            if (firstIndex > 0)
            {
                _startAuxiliaryControlPoint = ownerLocations.get(firstIndex - 1);
            }

            var lastIndex = ownerLocations.lastIndexOf(lastLocation);
            if (lastIndex >= 0 && lastIndex < ownerLocations.Count - 1)
            {
                _endAuxiliaryControlPoint = ownerLocations.get(lastIndex + 1);
            }

            // Either field stays null when the segment reaches the owner's first or last location.
            var startAuxiliaryControlPoint = _fromLocation(_startAuxiliaryControlPoint);
            var endAuxiliaryControlPoint = _fromLocation(_endAuxiliaryControlPoint);

            var line = new _SplineCurve(_anchorXs, _anchorYs, startAuxiliaryControlPoint, endAuxiliaryControlPoint);

            _points = _createPoints(line._xs, line._ys);
            _segmentXs = line._getSegmentXs();
            _segmentYs = line._getSegmentYs();
        }

        public IXyLocation _getStartAuxiliaryControlPoint()
        {
            return _startAuxiliaryControlPoint;
        }

        public IXyLocation _getEndAuxiliaryControlPoint()
        {
            return _endAuxiliaryControlPoint;
        }
    }
}
