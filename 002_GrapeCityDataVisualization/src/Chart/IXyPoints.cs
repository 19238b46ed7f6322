/*
 * Groups lists of nullable x and y values, cartesian point views and a list of double index
 * values.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IXyPoints
    {
        List<double?> xs { get; set; }
        List<double?> ys { get; set; }
        List<ICartesianPointView> points { get; set; }
        List<double> index { get; set; }
    }
}
