/*
 * Exposes a read-only list of series curve segments, each constrained to the same XY location type
 * parameter.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithSeriesCurveSegments<TSeriesCurveSegment,TLocation> where TSeriesCurveSegment: class, ISeriesCurveSegment<TLocation> where TLocation : class, IXyLocation
    {
        IReadOnlyList<TSeriesCurveSegment> _getSeriesCurveSegments();
    }
}
