/*
 * Wraps a pair of coordinate lists as a plain polyline, keeping the passed list references.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Polyline : IPolyline
    {
        public  _Polyline(List<double> xs, List<double> ys)
        {
            _xs = xs;
            _ys = ys;
        }

        public List<double> _xs { get; private set; }

        public List<double> _ys { get; private set; }
    }
}
