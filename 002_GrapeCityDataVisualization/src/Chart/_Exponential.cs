/*
 * Models an exponential curve y = a·e^(b·x) and fits it by linear least squares on logarithms.
 * matrixY turns each y into ln y, minus ln of a fixed intercept when one is set. matrixX supplies
 * a column of ones, dropped when the intercept is fixed, followed by the x column. The solved
 * values go to setCoefficients, which turns them into [a, b] for y and expression. setCoefficients
 * must succeed before y or expression is called.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Exponential : IEquation, IFunction
    {
        /// <summary>
        /// Holds [a, b], the multiplier and the rate, once setCoefficients accepts a fit.
        /// </summary>
        private List<double> coefficients;

        private double? interceptValue;
        public double? intercept {
            get {
                return this.interceptValue;
            }
            set {
                bool isDefined;
                // An assignment that Functions.TypeOf reports as undefined is ignored, so the
                // earlier intercept is kept.
                if (Functions.TypeOf(value) == "undefined") {
                    isDefined = false;
                } else {
                    isDefined = true;
                }
                if (isDefined) {
                    this.interceptValue = value;
                }
            }
        }

        public _Exponential(double? intercept = null)
        {
            this.intercept = intercept;
        }

        public string type()
        {
            return "exponential";
        }

        public double? y(double? x)
        {
            if (Functions.TypeOf(x) == "undefined" || Functions.isNaN(x)) {
                return null;
            }
            // A fit that produced fewer than two values gives no curve, so no point is returned.
            if (this.coefficients.Count < 2) {
                return null;
            }
            double scale = ((double)(this.coefficients).get<double>(0));
            double rate = ((double)(this.coefficients).get<double>(1));
            double? input = x;
            double? exponent;
            if (!input.HasValue) {
                exponent = null;
            } else {
                exponent = rate * (double)input;
            }
            // Example: with coefficients [2, 0.5] and x = 4, the exponent is 2 and the result is
            // 2·e² ≈ 14.78.
            double? power = Math.exp(exponent);
            return scale * (double)power;
        }

        public bool setCoefficients(List<double> coef)
        {
            if (coef != null) {
                bool hasIntercept;
                if (intercept.HasValue) {
                    hasIntercept = true;
                } else {
                    hasIntercept = false;
                }
                if (hasIntercept) {
                    // With a fixed intercept the regression solves only for the rate, so the
                    // single fitted value becomes b and a is the intercept itself.
                    coef = new List<double>() { (double)intercept.Value, coef.get<double>(0) };
                } else {
                    // Without a fixed intercept, the first fitted value is ln a, so it is
                    // exponentiated: [0.693, 2] becomes about [2, 2].
                    coef = new List<double>() { Math.exp(new double?(coef.get<double>(0))), coef.get<double>(1) };
                }
                // If either value is NaN, the fit is rejected and any earlier coefficients stay in
                // place.
                if (!Functions.isNaN(coef.get<double>(0)) && !Functions.isNaN(coef.get<double>(1))) {
                    this.coefficients = coef.slice<double>();
                    return true;
                }
            }
            return false;
        }

        public List<List<double>> matrixX(List<double?> xs)
        {
            List<List<double>> result = new List<List<double>>();
            // The column of ones lets the regression estimate ln a; with a fixed intercept that
            // term is already known and is left out.
            if(!intercept.HasValue) {
                result.push<List<double>>(new List<double>[1]{
                     xs.map<double, double?>(x => { return 1; })
                 });
            }
            // Null x values enter the matrix as 0.
            result.push<List<double>>(new List<double>[1]{
                xs.map<double, double?>(a=> { return a.HasValue ? (double)a : 0; })
            });
            return result;
        }

        public List<List<double>> matrixY(List<double?> ys)
        {
            List<List<double>> result = new List<List<double>>();
            var z = ys.map<double, double?>(a => { return Math.log(a); });
            if (intercept.HasValue)
            {
                // Subtracting ln intercept from every ln y leaves ln y − ln a = b·x, which matches
                // the single x column from matrixX.
                double _intercut = Math.log(intercept);
                result.push<List<double>>(new List<double>[1] {
                    z.map<double, double>(a => a - _intercut)
                });
                return result;
            }
            result.push<List<double>>(new List<double>[1] {
                z
            });
            return result;
        }

        public Expression expression()
        {
            // Renders f(x) = a·e^(b·x), with the b·x term built as its own expression and raised
            // as the exponent.
            Expression ee = Expression._fx();
            ee.append(Expression._eq()).append(Expression._multiplyNum(this.coefficients.get<double>(0), 1, true)).join(Expression._var("e")).raise(new Expression("").append(Expression._multiplyNum(this.coefficients.get<double>(1), 1, true)).join(Expression._var("x")));
            return ee;
        }
    }
}
