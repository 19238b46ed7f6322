/*
 * Interpolates points given as separate x and y lists and returns a polyline that keeps the same
 * split-list form.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointInterpolator
    {
        IPolyline interpolate(List<double> xs, List<double> ys);
    }

    public interface IPolyline
    {
        List<double> _xs { get; }
        List<double> _ys { get; }
    }
}
