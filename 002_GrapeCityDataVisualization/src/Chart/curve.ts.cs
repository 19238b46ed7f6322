/*
 * Supplies the four segment factories for a series curve whose owner shape carries line aspect and
 * axis-swap settings. Each factory wraps a read-only run of locations and a style in a segment of
 * one kind, and passes the curve itself as the segment's parent. The default, spline and Bezier
 * factories differ only in the segment type they create.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 基于ILineSeriesGraphicShapeView的曲线类。
    /// </summary>
    public class _LineSeriesSeriesCurve<TOwnerShape, TLocation> : _BaseSeriesCurve<TOwnerShape, TLocation, ILineAspectSeriesCurveSegment<TLocation>>
        where TOwnerShape : class, ILineSeriesGraphicShapeView<TLocation>, IWithLineAspect, IWithSwapAxes
        where TLocation : class, IDataPointXyLocation
    {
        public _LineSeriesSeriesCurve(TOwnerShape owner, System.Collections.Generic.List<TLocation> locations)
            : base(owner, locations)
        {
        }

        protected override ILineAspectSeriesCurveSegment<TLocation> _createDefaultCurveSegment(System.Collections.Generic.IReadOnlyList<TLocation> locations, IStyle style)
        {
            // The default segment is built over the same locations and style with no further
            // settings.
            return new _DefaultSeriesCurveSegment<TLocation>(this, locations, style);
        }

        protected override ILineAspectSeriesCurveSegment<TLocation> _createSplineCurveSegment(System.Collections.Generic.IReadOnlyList<TLocation> locations, IStyle style)
        {
            return new _SplineSeriesCurveSegment<TLocation>(this, locations, style);
        }

        protected override ILineAspectSeriesCurveSegment<TLocation> _createBezierCurveSegment(System.Collections.Generic.IReadOnlyList<TLocation> locations, IStyle style)
        {
            return new _BezierSeriesCurveSegment<TLocation>(this, locations, style);
        }

        protected override ILineAspectSeriesCurveSegment<TLocation> _createStepCurveSegment(System.Collections.Generic.IReadOnlyList<TLocation> locations, IStyle style, GrapeCity.DataVisualization.Options.LineAspect stepType)
        {
            // Step segments also take the step type and the owner's swap-axes flag, which is read
            // from the owner when the segment is created.
            return new _StepSeriesCurveSegment<TLocation>(this, locations, style, stepType, _owner._getSwapAxes());
        }
    }

}
