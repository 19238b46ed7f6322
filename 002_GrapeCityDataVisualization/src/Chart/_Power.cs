/*
 * Models the power curve y = a·x^b, fitted by linear regression in log space. matrixX supplies a
 * row of ones and a row of ln x, and matrixY supplies ln y, so the regression returns ln a and b.
 * setCoefficients turns ln a back into a and checks the pair, y evaluates the curve, and
 * expression renders it for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Power : IEquation, IFunction
    {
        private List<double> coefficients;
        public string type() => "power";
        public System.Boolean setCoefficients(List<double> coef)
        {
            if (coef == null)
            {
                return false;
            }
            ;
            if (coef.Count < 2)
            {
                return false;
            }
            ;
            // Converts the intercept ln a to a. For example, [ln 2, 3] becomes [2, 3], which means
            // y = 2·x³.
            coef = (new List<double> { Math.exp(ArrayExtension.get(coef, 0)), ArrayExtension.get(coef, 1) });
            if (Functions.isNaN(ArrayExtension.get(coef, 0)) || Functions.isNaN(ArrayExtension.get(coef, 1)))
            {
                return false;
            }
            ;
            // exp yields 0 when the first coefficient is very large and negative, and such a curve
            // would be identically zero.
            if (ArrayExtension.get(coef, 0) == 0)
            {
                return false;
            }
            ;
            if (Functions.isNaN(ArrayExtension.get(coef, 0)) || Functions.isNaN(ArrayExtension.get(coef, 1)))
            {
                return false;
            }
            ;
            this.coefficients = (ArrayExtension.slice(coef));
            return true;
        }
        public List<List<System.Double>> matrixX(List<System.Double?> xs)
        {
            List<List<System.Double>> matrix = new List<List<double>>();
            // Each row is one predictor across all points, and the row of ones fits the intercept
            // ln a.
            ArrayExtension.push(matrix, new List<System.Double>[1] { ArrayExtension.map(xs, (System.Double? _) => 1d) });
            ArrayExtension.push(matrix, new List<System.Double>[1] { ArrayExtension.map(xs, (System.Double? x) => Math.log(x)) });
            return matrix;
        }
        public List<List<System.Double>> matrixY(List<System.Double?> ys)
        {
            List<List<System.Double>> matrix = new List<List<double>>();
            ArrayExtension.push(matrix, new List<System.Double>[1] { ArrayExtension.map(ys, (System.Double? y) => Math.log(y)) });
            return matrix;
        }
        public System.Double? y(System.Double? x)
        {
            if (Functions.TypeOf(x) != "number" || Functions.isNaN(x))
            {
                return null;
            }
            // Only positive x are evaluated, matching the ln x used during fitting.
            if (x <= 0 || this.coefficients.Count != 2)
            {
                return null;
            }
            // With coefficients [2, 3] and x = 2, the result is 2·2³ = 16.
            return ArrayExtension.get(this.coefficients, 0) * Math.pow(x, ArrayExtension.get(this.coefficients, 1));
        }
        public Expression expression()
        {
            var fx = Expression._fx();
            fx.append(Expression._eq()).append(Expression._multiplyNum(ArrayExtension.get(this.coefficients, 0), 1, true)).join((Expression._var("x")).raise(Expression._multiplyNum(ArrayExtension.get(this.coefficients, 1), 1, true)));
            return fx;
        }
    }
}
