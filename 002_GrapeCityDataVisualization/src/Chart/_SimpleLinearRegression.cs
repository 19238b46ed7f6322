/*
 * Fits a straight line to the points by closed-form least squares over the sums of x, y, x² and
 * xy. Null values are read as 0 and still count in `n`. With a fixed intercept c, only the slope
 * is returned as `[k]`. Otherwise the result is `[intercept, slope]`, or null when a division
 * gives NaN.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    public class _SimpleLinearRegression<T> : _AbstractLinearRegression<T> where T : _Linear
    {
        public _SimpleLinearRegression(T equation, List<double?> xs, List<double?> ys) : base(equation, xs, ys)
        {
        }

        protected override List<double> _regress(List<double?> xss, List<double?> yss)
        {
            var x = xss.map(this._toDouble);
            var y = yss.map(this._toDouble);
            var n = x.Count;
            double stx = 0, sty = 0, stx2 = 0, stxy = 0;
            for (var i = 0; i < n; i++)
            {
                stx += x.@get(i);
                stx2 += x.@get(i) * x.@get(i);
                sty += y.@get(i);
                stxy += x.@get(i) * y.@get(i);
            }

            if (_equation.intercept != null)
            {
                // This is the least-squares slope for a line forced through c, `(Σxy − c·Σx)/Σx²`.
                // If every x is 0, the division is 0/0, giving NaN and so null.
                var k = (stxy - _equation.intercept.Value * stx) / stx2;
                if (Functions.isNaN(k))
                {
                    return null;
                }

                var firstResult = new List<double>();
                firstResult.push(k);
                return firstResult;
            }

            // For the points (1,2) and (2,4), the sums are Σx=3, Σx²=5, Σy=6, Σxy=10 and the
            // denominator is 2·5−9=1. That gives `b=(30−30)/1=0` and `d=(20−18)/1=2`, so y=2x.
            var b = (stx2 * sty - stx * stxy) / (n * stx2 - stx * stx);
            var d = (n * stxy - stx * sty) / (n * stx2 - stx * stx);
            if (!Functions.isNaN(b) && !Functions.isNaN(d))
            {
                return new List<double> {b, d};
            }

            return null;
        }

        private double _toDouble(double? a)
        {
            if (a != null)
            {
                return a.Value;
            }

            return 0.0;
        }
    }
}
