/*
 * Polyline exposed through getter-only x and y value lists.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolyline
    {
        List<double> _xs { get; }
        List<double> _ys { get; }
    }
}
