/*
 * Exposes a read-only list of XY locations of a given type.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithLocations<TLocation> where TLocation : class, IXyLocation
    {
        IReadOnlyList<TLocation> _getLocations();
    }
}
