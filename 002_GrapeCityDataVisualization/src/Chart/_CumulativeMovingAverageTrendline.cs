/*
 * Builds a cumulative moving average trendline. A seed point pairs the average of the first period
 * y values with the period-th x, and each later point is the running mean of all y values up to
 * it. Invalid or too-short input gives an empty polyline.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CumulativeMovingAverageTrendline : _MovingAverageTrendline
    {
        public _CumulativeMovingAverageTrendline(double? period)
            : base(period)
        { }


        public override IPolyline _calc(List<double> xs, List<double> ys)
        {
            if (xs == null || ys == null || xs.Count != ys.Count || xs.Count == 0)
            {
                return new _Polyline(new List<double>(), new List<double>());
            }

            var endIndex = this.period.Value;
            // Clamping keeps at least one point after the seed.
            if (endIndex > xs.Count - 1)
            {
                endIndex = xs.Count - 1;
            }
            if (endIndex <= 0)
            {
                return new _Polyline(new List<double>(), new List<double>());
            }
            var x = new List<double> { xs.get(endIndex - 1) };
            var y = new List<double> { this.average(ys, endIndex) };
            var sum = endIndex;
            var yp = y.get(0);
            for (; sum < xs.Count; sum++)
            {
                x.push(xs.get(sum));
                // Incremental mean over ys[0..sum]: for ys 2,4,6,8 and period 2 the seed is 3,
                // then 3+(6-3)/3=4, then 4+(8-4)/4=5.
                yp += (ys.get(sum) - yp) / (sum + 1);
                y.push(yp);
            }
            return new _Polyline(x, y);

        }

        private double average(List<double> values, double count)
        {
            var total = default(double);

            for (var i = 0; i < count; i++)
            {
                total += values.get(i);
            }
            return total / count;
        }
    }
}
