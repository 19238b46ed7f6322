/*
 * Inserts function-evaluated points between neighbours of a polyline within a fixed point budget,
 * so the output holds at most about _maxNum points. The budget left after the input points is
 * spread evenly over the whole x range. When a log base is set, that spreading happens in
 * logarithmic space. Input already larger than the budget, or lacking a function, comes back
 * unchanged, and decreasing x yields an empty polyline.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using Math = System.Math;

    public class FunctionalSimpleInterpolator: IPointInterpolator
    {
        private readonly IFunction _function;
        private readonly double _maxNum;
        /// <summary>
        /// Kept only when positive; null means x is stepped linearly and log returns its argument.
        /// </summary>
        private readonly double? _logBase;

        public FunctionalSimpleInterpolator(IFunction ifunction, double maxNum, double? logBase = null)
        {
            _function = ifunction;
            _maxNum = maxNum;
            if (logBase != null && logBase.Value > 0)
                _logBase = logBase;
            else
                _logBase = null;
        }

        private double log(double a)
        {
            return _logBase != null ? Math.Log(a) / Math.Log(_logBase.Value) : a;
        }

        public IPolyline interpolate(List<double> xsArg, List<double> ysArg)
        {
            // With a log base, points whose y is not positive are dropped from both lists, keeping
            // xs and ys aligned by index.
            var xs = _logBase != null ? ArrayExtension.filter(xsArg, (a, i) => ysArg[i] > 0) : xsArg;
            var ys = _logBase != null ? ArrayExtension.filter(ysArg, a => a > 0) : ysArg;

            if (_function == null || xs.Count > _maxNum)
                return new _Polyline(xs, ys);
            if (xs.Count == 0)
                return new _Polyline(new List<double>(), new List<double>());

            var outputXs = new List<double>();
            var outputYs = new List<double>();
            var remainingCount = _maxNum - xs.Count;
            var totalRange = log(xs[xs.Count - 1]) - log(xs[0]);

            for (var i = 0; i < xs.Count; i++)
            {
                ArrayExtension.push(outputXs, new[] { xs[i] });
                ArrayExtension.push(outputYs, new[] { ys[i] });
                if (i >= xs.Count - 1) continue;
                if (xs[i] > xs[i + 1])
                    return new _Polyline(new List<double>(), new List<double>());
                // Equal neighbours, and a non-positive x under a log base, get no inserted points.
                if (xs[i] != xs[i + 1] && !(_logBase != null && xs[i] <= 0))
                {
                    var low = log(xs[i]);
                    var high = log(xs[i + 1]);
                    var rangeDelta = high - low;
                    // The spacing iter works out to totalRange / remainingCount in every segment;
                    // for xs 1, 3, 5 with budget 10, 7 points cover range 4, so segment 1..3 has
                    // pointCount 3.5 and inserts 1.571, 2.143 and 2.714.
                    var pointCount = rangeDelta * remainingCount / totalRange;
                    var iter = rangeDelta / pointCount;
                    for (var t = 1.0; t < pointCount; t += 1.0)
                    {
                        var tempX = t * iter + log(xs[i]);
                        if (_logBase != null)
                            tempX = Math.Pow(_logBase.Value, tempX);
                        ArrayExtension.push(outputXs, new[] { tempX });
                        ArrayExtension.push(outputYs, new[] { _function.y(tempX)!.Value });
                    }
                }
            }

            return new _Polyline(outputXs, outputYs);
        }
    }
}
