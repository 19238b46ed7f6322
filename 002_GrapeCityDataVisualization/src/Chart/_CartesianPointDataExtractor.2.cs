/*
 * Holds parallel lists of nullable x and y values, point views and numeric indexes for cartesian
 * points, exposed as plain read-write properties with no checks or copying.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    public class XyPoints : IXyPoints
    {
        private List<double?> _xs;
        private List<double?> _ys;
        private List<ICartesianPointView> _points;
        private List<double> _index;
        public List<double?> xs { get => _xs; set => _xs = value; }
        public List<double?> ys { get => _ys; set => _ys = value; }
        public List<ICartesianPointView> points { get => _points; set => _points = value; }
        public List<double> index { get => _index; set => _index = value; }
    }
}
