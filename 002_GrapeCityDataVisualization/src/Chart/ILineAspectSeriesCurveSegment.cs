using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A curve segment of a line-aspect series (straight, spline, bezier or step lines).
    /// </summary>
    public interface ILineAspectSeriesCurveSegment : ISeriesCurveSegment
    {
    }

    /// <summary>
    /// A curve segment of a line-aspect series over locations; it can measure its length and hit-test a point.
    /// </summary>
    public interface ILineAspectSeriesCurveSegment<TLocation> : ISeriesCurveSegment<TLocation>, ISegmentHittestShape where TLocation : class, IXyLocation
    {
        List<IPoint> _getPoints();
    }
}
