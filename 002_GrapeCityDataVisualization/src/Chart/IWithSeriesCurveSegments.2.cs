/*
 * Declares read-only access to typed series curve segments, and to typed series curves made of
 * such segments. The generic constraints tie curve, segment and location types together, so every
 * segment in a curve uses the same location type as that curve.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithSeriesCurveSegments<TSeriesCurveSegment, TLocation>
        where TSeriesCurveSegment : class, ISeriesCurveSegment<TLocation> where TLocation : class, IXyLocation
    {
        IReadOnlyList<TSeriesCurveSegment> _getSeriesCurveSegments();
    }

    public interface IWithSeriesCurves<TSeriesCurve, TLocation, TSeriesCurveSegment>
        where TSeriesCurve : class, ISeriesCurve<TLocation, TSeriesCurveSegment>
        where TLocation : class, IXyLocation where TSeriesCurveSegment : class, ISeriesCurveSegment<TLocation>
    {
        IReadOnlyList<TSeriesCurve> _getSeriesCurves();
    }
}
