/*
 * Cubic-style segment whose ends are shaped by neighbouring locations of the owning curve. The
 * point before the segment's first location and the point after its last become the auxiliary
 * control points. At either end of the owner's list the choice wraps to the opposite end. Both
 * points, or null where none exists, go to `_BezierCurve` with the anchors, whose output fills the
 * base class's point and sub-segment lists.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public partial class _BezierSeriesCurveSegment<TLocation> :
    _BaseSeriesCurveSegment<ISeriesCurve<TLocation, ILineAspectSeriesCurveSegment<TLocation>>, TLocation,
      ILineAspectSeriesCurveSegment<TLocation>>, ILineAspectSeriesCurveSegment<TLocation>, IWithAuxiliaryControlPoint
    where TLocation : class, IDataPointXyLocation
  {
    private readonly IXyLocation _startAuxiliaryControlPoint;
    private readonly IXyLocation _endAuxiliaryControlPoint;

    public _BezierSeriesCurveSegment(ISeriesCurve<TLocation, ILineAspectSeriesCurveSegment<TLocation>> owner,
      IReadOnlyList<TLocation> locations, IStyle style) :
      base(owner, locations, style)
    {
      IReadOnlyList<TLocation> allLocations = _owner._getLocations();
      // Indexing requires at least one location.
      TLocation first = locations[0];
      TLocation last = locations[locations.Count - 1];
      // `indexOf` finds the first occurrence; -1 (not in the owner) leads to a null start point.
      int firstIndex = allLocations.indexOf(first);
      if (firstIndex > 0)
      {
        _startAuxiliaryControlPoint = allLocations[firstIndex - 1];
      }
      else if (firstIndex == 0 && allLocations.Count > 1)
      {
        // Wraps around: for five locations and a segment starting at index 0, index 4 is used.
        _startAuxiliaryControlPoint = allLocations[allLocations.Count - 1];
      }
      else
      {
        _startAuxiliaryControlPoint = null;
      }

      // `lastIndexOf` finds the last occurrence; for five locations ending at index 4 the end
      // point wraps to index 0.
      int lastIndex = allLocations.lastIndexOf(last);
      if (lastIndex >= 0 && lastIndex < allLocations.Count - 1)
      {
        _endAuxiliaryControlPoint = allLocations[lastIndex + 1];
      }
      else if (lastIndex == allLocations.Count - 1 && allLocations.Count > 1)
      {
        _endAuxiliaryControlPoint = allLocations[0];
      }
      else
      {
        _endAuxiliaryControlPoint = null;
      }

      // `_fromLocation` turns a missing or NaN neighbour into null, so the curve may get no
      // control point on either side.
      var g1 = _fromLocation(_startAuxiliaryControlPoint);
      var g2 = _fromLocation(_endAuxiliaryControlPoint);
      var curve = new _BezierCurve(_anchorXs, _anchorYs, g1, g2);
      _points = _createPoints(curve._xs, curve._ys);
      _segmentXs = curve._getSegmentXs();
      _segmentYs = curve._getSegmentYs();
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
