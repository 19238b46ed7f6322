/*
 * Inserts function samples between neighbouring points so the polyline holds about maxNum points
 * in all. The samples are evenly spaced along x, or along the exponent when a positive log base is
 * set. With a log base, only points whose y is positive are kept. Input already longer than
 * maxNum, or given without a function, comes back as is, and decreasing x gives an empty polyline.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FunctionalSimpleInterpolator : IPointInterpolator
    {
        private readonly IFunction _func;
        private readonly double _maxNum;
        private readonly double? _logBase;

        public _FunctionalSimpleInterpolator(IFunction ifunction, double maxNum, double? logBase = null)
        {
            _func = ifunction;
            _maxNum = maxNum;
            // A log base of zero or below is ignored, leaving _logBase null and the interpolation
            // linear.
            if (logBase != null && logBase > 0)
            {
                _logBase = logBase;
            }
        }

        private double _getLogarithm(double a)
        {
            if (_logBase != null)
            {
                return TypeScript.Math.log(a) / TypeScript.Math.log(_logBase.Value);
            }
            return a;
        }

        public IPolyline interpolate(List<double> xsArg, List<double> ysArg)
        {
            List<double> newXs;
            List<double> newYs;
            if (_logBase != null)
            {
                // Each x is kept, by index, when its paired y is positive, so both lists stay
                // aligned.
                newXs = xsArg.filter((a, b) => ysArg[b] > 0);
                newYs = ysArg.filter(a => a > 0);
            }
            else
            {
                newXs = xsArg;
                newYs = ysArg;
            }
            if (_func == null || newXs.Count > _maxNum)
            {
                return new _Polyline(newXs, newYs);
            }

            if (newXs.Count == 0)
            {
                return new _Polyline(new List<double>(), new List<double>());
            }

            var xs = new List<double>();
            var ys = new List<double>();

            // distance is how many points may still be added, and max is the full x span in the
            // working scale.
            var distance = _maxNum - newXs.Count;
            var max = _getLogarithm(newXs[newXs.Count - 1]) - _getLogarithm(newXs[0]);
            // 元ある座標の間に座標を作る
            var length = newXs.Count;
            for (var i = 0; i < length; i++)
            {
                xs.push(newXs[i]);
                ys.push(newYs[i]);

                if (i >= length - 1)
                {
                    continue;
                }

                if (newXs[i] > newXs[i + 1])
                {
                    return new _Polyline(new List<double>(), new List<double>());
                }
                else if (newXs[i] != newXs[i + 1])
                {
                    // Under a log base, a segment starting at zero or below is skipped.
                    if (_logBase == null || !(newXs[i] <= 0))
                    {
                        var spread = _getLogarithm(newXs[i + 1]) - _getLogarithm(newXs[i]);
                        // Each segment's count is proportional to its share of the span, so the
                        // step is max / distance everywhere; e.g. maxNum 10 and xs 0, 1, 3 give
                        // step 3/7 and insert about 0.43 and 0.86, then 1.43, 1.86, 2.29 and 2.71.
                        var count = spread * distance / max;
                        var step = spread / count;
                        // j starts at 1 and stays below count, so neither endpoint is duplicated.
                        for (double j = 1; j < count; j += 1)
                        {
                            var interpNum = j * step + _getLogarithm(newXs[i]);
                            if (_logBase != null)
                            {
                                interpNum = TypeScript.Math.pow(_logBase, interpNum);
                            }
                            xs.push(interpNum);
                            ys.push(_func.y(interpNum).Value);
                        }
                    }
                }
            }
            return new _Polyline(xs, ys);
        }
    }
}
