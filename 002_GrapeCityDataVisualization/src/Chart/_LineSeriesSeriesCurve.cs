/*
 * Line-series curve that supplies one factory per segment style: default, spline, Bezier and step.
 * Each factory passes this curve as the segment's owner, so segments can read the curve's full
 * location list. The step factory also passes the step type and the owner shape's swap-axes flag.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
  public class _LineSeriesSeriesCurve<TOwnerShape, TLocation> : _BaseSeriesCurve<TOwnerShape, TLocation, ILineAspectSeriesCurveSegment<TLocation>>
    where TOwnerShape : class, ILineSeriesGraphicShapeView<TLocation>, IWithLineAspect, IWithSwapAxes where TLocation : class, IDataPointXyLocation
  {
    public _LineSeriesSeriesCurve(TOwnerShape owner, List<TLocation> locations) : base(owner, locations)
    {
    }

    protected override ILineAspectSeriesCurveSegment<TLocation> _createDefaultCurveSegment(
      IReadOnlyList<TLocation> locations, IStyle style)
    {
      return new _DefaultSeriesCurveSegment<TLocation>(this, locations, style);
    }

    protected override ILineAspectSeriesCurveSegment<TLocation> _createSplineCurveSegment(
      IReadOnlyList<TLocation> locations, IStyle style)
    {
      return new _SplineSeriesCurveSegment<TLocation>(this, locations, style);
    }

    protected override ILineAspectSeriesCurveSegment<TLocation> _createBezierCurveSegment(
      IReadOnlyList<TLocation> locations, IStyle style)
    {
      return new _BezierSeriesCurveSegment<TLocation>(this, locations, style);
    }

    protected override ILineAspectSeriesCurveSegment<TLocation> _createStepCurveSegment(
      IReadOnlyList<TLocation> locations, IStyle style,
      LineAspect stepType)
    {
      // The swap-axes flag is read once, at creation, so the segment keeps the value it had then.
      return new _StepSeriesCurveSegment<TLocation>(this, locations, style, stepType, _owner._getSwapAxes());
    }
  }
}
