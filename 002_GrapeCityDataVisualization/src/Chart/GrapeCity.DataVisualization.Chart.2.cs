/*
 * Moving-average trendlines that turn paired x and y series into a polyline. The abstract base
 * keeps a period shared by its subclasses. The period defaults to 2 and only changes to a
 * non-null, non-NaN value above 1. Each period-based _calc returns an empty polyline for null,
 * mismatched or empty input. It then caps the period at one less than the point count, emits the
 * first full window as one point, and slides that window forward one point at a time. Each step
 * adjusts a running total rather than summing the window again. The exponential variant never
 * reads the period and smooths across every point.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ExponentialMovingAverageTrendline : _MovingAverageTrendline
    {
        public _ExponentialMovingAverageTrendline() : base(null)
        {
        }
        /** _DiscretePointTrendline */
        public override IPolyline _calc(List<double> xs, List<double> ys)
        {
            if (xs == null || ys == null || xs.Count != ys.Count || !(xs.Count > 0))
                return new _Polyline(new List<double>(), new List<double>());
            // The smoothing factor comes from the total point count, not the period; for example,
            // 9 points give a = 0.2.
            double a = 2.0 / (xs.Count + 1);
            List<double> x = null;
            List<double> y = null;
            double last = 0;
            int i = 0;
            // Seeding with the first point makes the output as long as the input.
            x = new List<double> { ArrayExtension.get(xs, 0) };
            y = new List<double> { ArrayExtension.get(ys, 0) };
            last = ArrayExtension.get(ys, 0);
            for (i = 1; i < xs.Count; i++)
            {
                // Blends the new y with the previous smoothed value; with a = 0.2, last = 10 and y
                // = 20 this gives 12.
                last = a * ArrayExtension.get(ys, i) + (1 - a) * last;
                y.push(last);
                x.push(ArrayExtension.get(xs, i));
            }
            return new _Polyline(x, y);
        }
    }
    public class _MovingAnnualTotalTrendline : _MovingAverageTrendline
    {
        public _MovingAnnualTotalTrendline(double? period) : base(period)
        {
        }
        /** _DiscretePointTrendline */
        public override IPolyline _calc(List<double> xs, List<double> ys)
        {
            if (xs == null || ys == null || xs.Count != ys.Count || !(xs.Count > 0))
                return new _Polyline(new List<double>(), new List<double>());
            double p = period.Value;
            // Caps the window so at least one point follows it; a period of 5 with 4 points
            // becomes 3.
            if (p > xs.Count - 1)
            {
                p = xs.Count - 1;
            }
            // A single point caps p to 0, so there is no window and the result is empty.
            if (p <= 0)
            {
                return new _Polyline(new List<double>(), new List<double>());
            }
            // Each output point sits at the x of the last point in its window, so the first one
            // uses index p - 1.
            List<double> x = new List<double> { ArrayExtension.get(xs, p - 1) };
            List<double> y = new List<double> { this._sum(ys, (p)) };
            double sum = ArrayExtension.get(y, 0);
            double i = 0;
            for (i = p; i < xs.Count; i++)
            {
                x.push(ArrayExtension.get(xs, i));
                // Adds the entering y and drops the one p places back; with p = 3 and ys 1, 2, 3,
                // 4 the sums are 6, then 6 + 4 - 1 = 9.
                sum = sum + ArrayExtension.get(ys, i) - ArrayExtension.get(ys, i - p);
                y.push(sum);
            }
            return new _Polyline(x, y);
        }
        private double _sum(List<double> a, double b)
        {
            double s = 0.0;
            for (int i = 0; i < b; i++)
            {
                s += ArrayExtension.get(a, i);
            }
            return s;
        }
    }
    public abstract class _MovingAverageTrendline : _DiscretePointTrendline
    {
        private double? _period = null;
        public double? period
        {
            get
            {
                // Falls back to 2 while no accepted period has been stored.
                return this._period != null ? this._period : 2;
            }
            set
            {
                this._Settperiod(value);
            }
        }
        public _MovingAverageTrendline(double? period) : base()
        {
            this._Settperiod(period);
        }
        /// <summary>
        /// NaN, null, and values of 1 or less are ignored, so the earlier period or the default
        /// stays in force.
        /// </summary>
        private void _Settperiod(double? value)
        {
            if (!Functions.isNaN(value))
            {
                if ((value ?? (null)) != null)
                {
                    double max = 1;
                    if ((value ?? (null)) > max)
                    {
                        this._period = value;
                    }
                }
            }
        }
    }
    public class _SimpleMovingAverageTrendline : _MovingAverageTrendline
    {
        public _SimpleMovingAverageTrendline(double? period) : base(period)
        {
        }
        /** _DiscretePointTrendline */
        public override IPolyline _calc(List<double> xs, List<double> ys)
        {
            if (xs == null || ys == null || xs.Count != ys.Count || !(xs.Count > 0))
                return new _Polyline(new List<double>(), new List<double>());
            double p = period.Value;
            if (p > xs.Count - 1)
            {
                p = xs.Count - 1;
            }
            if (p <= 0)
            {
                return new _Polyline(new List<double>(), new List<double>());
            }
            List<double> x = new List<double> { ArrayExtension.get(xs, p - 1) };
            List<double> y = new List<double> { this._average(ys, (p)) };
            double last = ArrayExtension.get(y, 0);
            double i = 0;
            for (i = p; i < xs.Count; i++)
            {
                x.push(ArrayExtension.get(xs, i));
                // Moves the running mean by the change in the window sum divided by p, avoiding a
                // full re-average.
                last += (ArrayExtension.get(ys, i) - ArrayExtension.get(ys, i - p)) / p;
                y.push(last);
            }
            return new _Polyline(x, y);
        }
        private double _average(List<double> a, double b)
        {
            double s = 0.0;
            for (int i = 0; i < b; i++)
            {
                s += ArrayExtension.get(a, i);
            }
            return s / b;
        }
    }
    public class _WeightedMovingAverageTrendline : _MovingAverageTrendline
    {
        public _WeightedMovingAverageTrendline(double? period) : base(period)
        {
        }
        /** _DiscretePointTrendline */
        public override IPolyline _calc(List<double> xs, List<double> ys)
        {
            if (xs == null || ys == null || xs.Count != ys.Count || !(xs.Count > 0))
                return new _Polyline(new List<double>(), new List<double>());
            double p = period.Value;
            if (p > xs.Count - 1)
            {
                p = xs.Count - 1;
            }
            if (p <= 0)
            {
                return new _Polyline(new List<double>(), new List<double>());
            }
            double wsum = 0;
            double sum = 0;
            double i = 0;
            double j = 0;
            // Weights run from 1 for the oldest point in the window to p for the newest.
            for (i = 0; i < p; i++)
            {
                j = i + 1;
                sum += ArrayExtension.get(ys, i);
                wsum += j * ArrayExtension.get(ys, i);
            }
            // The weights 1 through p add up to p(p + 1) / 2; for p = 3 that is 6.
            double totalwt = p * (p + 1) / 2;
            List<double> x = new List<double> { ArrayExtension.get(xs, p - 1) };
            List<double> y = new List<double> { wsum / totalwt };
            for (i = p; i < xs.Count; i++)
            {
                // Sliding lowers every old weight by one, which subtracting the old plain sum
                // does, and adds the new y at weight p. This must run before sum changes. For p =
                // 2 and ys 1, 2, 3: wsum 5 and sum 3 become 5 + 6 - 3 = 8, which is 2·1 + 3·2.
                wsum += p * ArrayExtension.get(ys, i) - sum;
                sum += ArrayExtension.get(ys, i) - ArrayExtension.get(ys, i - p);
                x.push(ArrayExtension.get(xs, i));
                y.push(wsum / (p * (p + 1) / 2));
            }
            return new _Polyline(x, y);
        }
    }
}
