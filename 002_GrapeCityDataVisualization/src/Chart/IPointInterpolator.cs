/*
 * Builds a polyline from lists of x values and y values.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointInterpolator
    {
        IPolyline interpolate(List<double> xs, List<double> ys);
    }
}
