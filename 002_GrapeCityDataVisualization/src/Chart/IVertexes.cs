/*
 * Query interface that gives vertex coordinates as separate x and y lists.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IVertexes : IQueryInterface
    {
        List<double> _xs();
        List<double> _ys();
    }
}
