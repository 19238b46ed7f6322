/*
 * Exposes read-only series curves. The generic constraints tie the curve, location and segment
 * types together, so each curve uses exactly that location and segment type.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithSeriesCurves<TSeriesCurve, TLocation, TSeriesCurveSegment>
        where TSeriesCurve : class, ISeriesCurve<TLocation, TSeriesCurveSegment>
        where TLocation : class, IXyLocation
        where TSeriesCurveSegment : class, ISeriesCurveSegment<TLocation>
    {
        IReadOnlyList<TSeriesCurve> _getSeriesCurves();
    }
}
