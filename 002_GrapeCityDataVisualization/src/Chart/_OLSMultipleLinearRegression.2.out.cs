// Copies kept out of the build, moved unchanged from _OLSMultipleLinearRegression.2.cs: the built copies stand in other files.
using System;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Fits y against x by ordinary least squares. _regress returns either the slope alone, for a
    /// fixed intercept, or the intercept and the slope, and returns null when the result is NaN.
    /// </summary>
    public class _SimpleLinearRegression<T>:_AbstractLinearRegression<T> where T:_Linear
    {
        public _SimpleLinearRegression(T equation, List<double?> xs, List<double?> ys) : base(equation, xs, ys)
        { }
        protected override List<double> _regress(List<double?> xss,List<double?> yss)
        {
            // Null entries count as 0, so they still take part in the sums and in size.
            List<double> xs = xss.map(x => (double)(x != null ? x : 0.0));
            List<double> ys = yss.map(x => (double)(x != null ? x : 0.0));

            double size = xs.Count, sX = 0, sY = 0, sXY = 0, sXX = 0;
            for (int i = 0;i < size;i++)
            {
                sX += xs.get(i);
                sY += ys.get(i);
                sXY += xs.get(i) * ys.get(i);
                sXX += xs.get(i) * xs.get(i);
            }
            double k;
            // With a fixed intercept c, only the slope is fitted: k = (Σxy − c·Σx)/Σx². For xs
            // [1,2], ys [3,5] and c = 1: (13 − 3)/5 = 2.
            if (_equation.intercept.HasValue)
            {
                k = (sXY - _equation.intercept.Value * sX) / sXX;
                if (Functions.isNaN(k))
                    return null;
                List<double> ret = new List<double>();
                ret.push(k);
                return ret;
            }
            // Free fit, where a is the intercept and b the slope. For xs [1,2,3] and ys [2,4,6]
            // the denominator is 3·14 − 36 = 6, so a = 0 and b = 2. Empty input gives 0/0, which
            // is NaN, so the method returns null.
            double a = (sXX * sY - sX * sXY) / (size * sXX - sX * sX);
            double b = (size * sXY - sX * sY) / (size * sXX - sX * sX);
            if (!Functions.isNaN(a) && !Functions.isNaN(b))
                return new List<double>{ a,b };
            return null;
        }
    }
}
