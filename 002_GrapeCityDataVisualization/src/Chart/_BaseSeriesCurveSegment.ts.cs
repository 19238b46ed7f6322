/*
 * Base for one drawable piece of a series curve. The constructor keeps the anchor coordinates of
 * locations whose x and y are both present and not NaN. A subclass must then fill `_points`,
 * `_segmentXs` and `_segmentYs`; until it does they are null. Drawing, `_getShapePoint` and
 * `_contains` work on the flat `_points` list. `_hittest` and `_isEmpty` work on the per-segment
 * coordinate lists, where index i of `_segmentXs` pairs with index i of `_segmentYs`.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _BaseSeriesCurveSegment<TOwner, TLocation, TSeriesCurveSegment> :
    ISeriesCurveSegment<TLocation>
    where TOwner : class, ISeriesCurve<TLocation, TSeriesCurveSegment>
    where TLocation : class, IDataPointXyLocation
    where TSeriesCurveSegment : class, ISeriesCurveSegment<TLocation>
  {
    protected readonly TOwner _owner;

    protected readonly IReadOnlyList<TLocation> _locations;
    private readonly IStyle _style;

    /// <summary>
    /// Flat list of curve points used for drawing and for `_contains`.
    /// </summary>
    protected List<IPoint> _points;

    /// <summary>
    /// One x list per sub-segment; lists are paired by index with `_segmentYs`.
    /// </summary>
    protected List<List<double>> _segmentXs;

    protected List<List<double>> _segmentYs;
    /// <summary>
    /// Anchors skip invalid locations, so anchor index i need not match `_locations` index i.
    /// </summary>
    protected readonly List<double> _anchorXs;
    protected readonly List<double> _anchorYs;

    public _BaseSeriesCurveSegment(TOwner owner, IReadOnlyList<TLocation> locations, IStyle style)
    {
      _style = style;
      _locations = locations;
      _anchorXs = new List<double>();
      _anchorYs = new List<double>();
      locations.forEach((location) =>
      {
        double? x = location._getX();
        double? y = location._getY();
        // Any location with a missing or NaN coordinate is dropped here rather than breaking the
        // curve.
        if (!x.HasValue || !y.HasValue || Functions.isNaN(x.Value) || Functions.isNaN(y.Value)) return;
        _anchorXs.Add(x.Value);
        _anchorYs.Add(y.Value);
      });
      _owner = owner;
    }

    public IStyle _getStyle()
    {
      return _style;
    }

    public void _drawShape(IRender render, IRenderContext context)
    {
      List<IPoint> points = _getPoints();
      List<double> xs = points.map((point) => point.x);
      List<double> ys = points.map((point) => point.y);
      // Only full (x, y) pairs are drawn; zero or one point draws nothing.
      double count = Math.min(xs.Count, ys.Count);
      if (count > 1)
      {
        // A closed path is filled as a polygon, e.g. (0,0),(2,0),(1,1),(0,0). An open path is
        // stroked as lines.
        if (xs[0] == xs.get(count - 1) && ys[0] == ys.get(count - 1))
        {
          render.drawPolygon(xs, ys, null, null);
          return;
        }

        render.drawLines(xs, ys, null, null);
      }
    }

    public IQueryInterface queryInterface(string name)
    {
      // Only the `"_isIQueryInterface"` query returns this object; any other name gets null.
      if ("_isIQueryInterface" == name) return this;
      return null;
    }

    public List<List<double>> _getSegmentXs()
    {
      return _segmentXs;
    }

    public List<List<double>> _getSegmentYs()
    {
      return _segmentYs;
    }

    public double _getSegmentCount()
    {
      return Math.min(_segmentXs.Count, _segmentYs.Count);
    }

    public bool _isEmpty()
    {
      // `every` on an empty list is true, so a segment with no sub-segments also counts as empty.
      // The non-short-circuit `&` evaluates both sides.
      return _segmentXs.every((segment) => segment.Count == 0) & _segmentYs.every((segment) => segment.Count == 0);
    }

    public double _getSegmentLength()
    {
      return Math.min(_segmentXs.Count, _segmentYs.Count);
    }

    /// <summary>
    /// Returns the index of the first sub-segment with an edge closer to the point than the padding
    /// derived from the stroke width, or -1 if none is.
    /// </summary>
    public double _hittest(IPoint point)
    {
      for (int segmentIndex = 0; segmentIndex < _getSegmentLength(); segmentIndex++)
      {
        List<double> segmentXs = _segmentXs[segmentIndex];
        List<double> segmentYs = _segmentYs[segmentIndex];
        // A sub-segment with fewer than two points has no edges and can never be hit.
        for (int i = 0; i < Math.min(segmentXs.Count, segmentYs.Count) - 1; i++)
        {
          if (_GeometricUtility._pointToLine(segmentXs[i], segmentYs[i], segmentXs[i + 1], segmentYs[i + 1], point.x, point.y) <
              _ShapeUtil._getAppropriateHitestPaddingBy(_style.strokeWidth))
            return segmentIndex;
        }
      }

      return -1;
    }

    public IPoint _getShapePoint(double index)
    {
      List<IPoint> points = _getPoints();
      // An out-of-range index gives null instead of throwing.
      if (0 <= index && index < points.Count) return points.get(index);
      return null;
    }

    public double _getPointsLength()
    {
      return _getPoints().Count;
    }

    public List<IPoint> _getPoints()
    {
      return _points;
    }

    protected List<IPoint> _createPoints(List<double> xs, List<double> ys)
    {
      var result = new List<IPoint>();
      // Extra coordinates in the longer list are ignored.
      double length = Math.min(xs.Count, ys.Count);
      for (int i = 0; i < length; i++)
      {
        result.push(DrawingFactory.buildPoint(xs[i], ys[i]));
      }

      return result;
    }

    /// <summary>
    /// Only the three step aspects map to a step type; any other aspect gives null.
    /// </summary>
    protected string _lineAspectToStepLineType(LineAspect lineAspect)
    {
      if (lineAspect == LineAspect.VH)
        return "vh";
      if (lineAspect == LineAspect.HV)
        return "hv";
      if (lineAspect == LineAspect.HVH)
        return "hvh";
      return null;
    }

    protected IPoint _fromLocation(IXyLocation location)
    {
      if (location != null)
      {
        double? x = location._getX();
        double? y = location._getY();
        // Points with missing or NaN coordinates become null, the same rule the constructor uses
        // for anchors.
        if (x != null && y != null && !Functions.isNaN(x) && !Functions.isNaN(y))
          return DrawingFactory.buildPoint(x.Value, y.Value);
      }

      return null;
    }

    /// <summary>
    /// The point must lie near an edge of the flat point list. The first edge found near the point
    /// decides the result; later edges are not checked.
    /// </summary>
    public virtual bool _contains(double x, double y)
    {
      var points = _getPoints();
      for (int i = 0; i < points.Count - 1; i++)
      {
        double threshold = _ShapeUtil._getAppropriateHitestPaddingBy(_style.strokeWidth);
        if (_GeometricUtility._pointToLine(points[i].x, points[i].y, points[i + 1].x, points[i + 1].y, x,
            y) < threshold)
        {
          // On the first edge the dot product is negative only when the point projects forward of
          // the start point, toward the next point. Near-hits beyond the start are rejected.
          if (i == 0) //start edge
          {
            return _Vector2dFactory._buildVectorByTwoPoints(points[i].x, points[i].y, x, y)._dot(
                _Vector2dFactory._buildVectorByTwoPoints(points[i + 1].x, points[i + 1].y, points[i].x,
                    points[i].y)) <
                   0;
          }

          // Likewise rejects points past the final point. With exactly two points only the start
          // check above runs.
          if (i == points.Count - 2) //end edge
          {
            return _Vector2dFactory._buildVectorByTwoPoints(points[i + 1].x, points[i + 1].y, x, y)._dot(
                _Vector2dFactory._buildVectorByTwoPoints(points[i].x, points[i].y, points[i + 1].x,
                    points[i + 1].y)) <
                   0;
          }

          return true; //contain this edge.
        }
      }

      return false;
    }

    public IReadOnlyList<TLocation> _getLocations()
    {
      return _locations;
    }
  }
}
