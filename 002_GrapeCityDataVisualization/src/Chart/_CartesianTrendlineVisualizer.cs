using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Turns the data values of a trendline into the polyline drawn in a cartesian group: each value pair is placed
    /// through the group's axes (_getDataPointAxisValue, which applies swapped axes and polar/radial modes).
    /// </summary>
    internal static class _CartesianTrendlineVisualizer
    {
        /// <summary>
        /// Builds the trendline shape. With <paramref name="skipInvalidPoints"/> true (lines through discrete points,
        /// whose first values can be missing) value pairs the axes cannot place are left out; otherwise such a pair
        /// gives no shape at all.
        /// </summary>
        public static IPolylineShape _visualize(ICartesianGroupView groupView, List<double> xs, List<double> ys, bool? skipInvalidPoints = null)
        {
            if (groupView == null || xs == null || ys == null)
            {
                return null;
            }
            var points = new List<IPoint>();
            var count = System.Math.Min(xs.Count, ys.Count);
            for (var i = 0; i < count; i++)
            {
                double x = xs[i], y = ys[i];
                var point = Functions.isNaN(x) || Functions.isNaN(y) ? null : groupView._getDataPointAxisValue(x, y);
                if (point == null)
                {
                    if (skipInvalidPoints == true)
                    {
                        continue;
                    }
                    return null;
                }
                points.Add(point);
            }
            return points.Count < 2 ? null : new _PolylineShape(points, null);
        }
    }
}
