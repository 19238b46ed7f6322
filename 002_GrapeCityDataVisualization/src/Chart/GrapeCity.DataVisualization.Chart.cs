/*
 * Holds a polynomial's coefficients, lowest degree first, and evaluates it at x. matrixX and
 * matrixY turn data points into rows of powers of x and a row of y values, and setCoefficients
 * then stores the resulting coefficients. When a fixed intercept is set, matrixX omits the row of
 * ones, matrixY subtracts the intercept from each y, and setCoefficients puts the intercept back
 * as the constant term. The scale and translate methods rewrite the coefficients in place, and
 * expression renders them as a formula.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Polynomial : IEquation, IFunction
    {
        public _Polynomial(double? order = null, double? intercept = null)
        {
            coefficients = new List<double>();
            this.order = order;
            this.intercept = intercept;
        }

        private double? orderValue;
        private double? interceptValue;
        private List<double> coefficients;

        public double? order
        {
            get
            {
                return this.orderValue;
            }
            // A missing or non-positive order is ignored, so the previous order stays.
            set
            {
                if (Functions.TypeOf(value) != "undefined")
                {
                    double? candidate = value;
                    double minimum = 0.0;
                    if (candidate > minimum)
                    {
                        this.orderValue = value;
                    }
                }
            }
        }

        public double? intercept
        {
            get
            {
                return this.interceptValue;
            }
            set
            {
                if (Functions.TypeOf(value) != "undefined")
                {
                    this.interceptValue = value;
                }
            }
        }


        public string type()
        {
            return "polynomial";
        }

        /// <summary>
        /// Returns null when x is missing or NaN, or before any coefficients are set. Example:
        /// coefficients [1, 2, 3] at x = 2 give 1 + 4 + 12 = 17.
        /// </summary>
        public double? y(double? x)
        {
            if (Functions.TypeOf(x) == "undefined" || Functions.isNaN(x) || this.coefficients.Count == 0)
            {
                return null;
            }

            var y = this.coefficients[0];
            for (var i = 1; i < this.coefficients.Count; i++)
            {
                y += this.coefficients[i] * Math.pow(x, i);
            }

            return y;
        }

        /// <summary>
        /// With intercept 5, coef [2, 3] becomes [5, 2, 3]. The intercept is unshifted into the
        /// caller's own list before it is stored.
        /// </summary>
        public bool setCoefficients(List<double> coef)
        {
            if (coef != null)
            {
                if (this.intercept != null)
                {
                    coef.unshift(this.intercept.Value);
                }

                if (coef.Count > 0)
                {
                    this.coefficients = coef.slice();
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Rows are ones when there is no fixed intercept, then x, x², up to xⁿ. Example: three
        /// points with order 5 clamp order to 2, giving rows of ones, x and x².
        /// </summary>
        public List<List<double>> matrixX(List<double?> xs)
        {
            var results = new List<List<double>>();

            // A single point gives 0 here, which the order setter rejects, so the old order is
            // kept.
            this.order = Math.min(xs.Count - 1, this.order);
            double? n = this.order;
            double? tb = this.intercept;
            // Never fewer than the linear row.
            if (n == null || n < 1)
            {
                n = 1;
            }

            if (tb == null)
            {
                results.push(xs.map(a => 1.0));
            }

            // Missing x values count as 0.
            results.push(xs.map(a => a.HasValue ? a.Value : 0.0));

            for (var start = 2; start <= n; start++)
            {
                var temp = new List<double>();
                foreach (var x in xs)
                {
                    temp.push(Math.pow(x, start));
                }

                results.push(temp);
            }

            return results;
        }

        /// <summary>
        /// Example: intercept 2 and ys [5, null] give the single row [3, -2].
        /// </summary>
        public List<List<double>> matrixY(List<double?> ys)
        {
            var results = new List<List<double>>();

            if (this.intercept != null)
            {
                results.push(ys.map(a => this.subtractIntercept(a)));
            }
            else
            {
                results.push(ys.map(a => a.HasValue ? a.Value : 0.0));
            }

            return results;
        }

        /// <summary>
        /// Multiplying cᵢ by sxⁱ turns p(x) into p(sx·x).
        /// </summary>
        public void scaleX(double sx)
        {
            var length = this.coefficients.Count;
            for (var i = 0; i < length; ++i)
            {
                this.coefficients[i] *= Math.pow(sx, i);
            }
        }

        /// <summary>
        /// Each higher coefficient cₙ feeds binomial(n, i)·dxⁿ⁻ⁱ·cₙ into every lower cᵢ. For [a, b]
        /// this gives [a + b·dx, b], which is b(x + dx) + a.
        /// </summary>
        public void translateX(double dx)
        {
            var length = this.coefficients.Count;
            for (var n = 1; n < length; ++n)
            {
                for (var i = 0; i < n; ++i)
                {
                    this.coefficients[i] += this.binomial(n, i) * Math.pow(dx, (n - i)) * this.coefficients[n];
                }
            }
        }

        public void scaleY(double sy)
        {
            var length = this.coefficients.Count;
            for (var i = 0; i < length; ++i)
            {
                this.coefficients[i] *= sy;
            }
        }

        /// <summary>
        /// Assumes at least one coefficient exists.
        /// </summary>
        public void translateY(double dy)
        {
            this.coefficients[0] += dy;
        }

        /// <summary>
        /// Example: binomial(3, 1) = 6 / (1 · 2) = 3.
        /// </summary>
        private double binomial(double n, double k)
        {
            return this.factorial(n, 1) / (this.factorial(k, 1) * this.factorial(n - k, 1));
        }

        /// <summary>
        /// Works recursively with an accumulator. factorial(4) gives 4·3·2 = 24, and any value of 1
        /// or less returns product, so factorial(0) = 1.
        /// </summary>
        private double factorial(double value, double product = 1)
        {
            if (value <= 1)
            {
                return product;
            }

            product *= value;
            return this.factorial(value - 1, product);
        }

        public _Polynomial clone()
        {
            // Order and intercept pass through the constructor, so the setters filter them again.
            var clone = new _Polynomial(this.order, this.intercept);
            clone.coefficients = this.coefficients.slice();
            return clone;
        }

        /// <summary>
        /// Terms run from the highest degree down to x¹, and the constant term is added only when
        /// it is non-zero. An empty coefficient list leaves just the leading part from _fx.
        /// </summary>
        public Expression expression()
        {
            var result = Expression._fx();
            Expression e = null;

            var length = this.coefficients.Count;
            if (length > 0)
            {
                e = result.append(Expression._eq());
                if (length > 1)
                {
                    e = e.append(Expression._multiplyNum(this.coefficients[length - 1], Math.min(length, 19), true)).join(Expression._var("x")).raise(Expression._multiplyNum((length - 1), 0, true));
                }

                for (var i = length - 2; i > 0; i--)
                {
                    e = e.append(Expression._addNum(this.coefficients[i], Math.min(i + 1, 19), true)).join(Expression._var("x").raise(Expression._multiplyNum(i, 0, true)));
                }

                if (this.coefficients[0] != 0)
                {
                    e.append(Expression._addNum(this.coefficients[0], 1, false));
                }
            }

            return result;
        }

        private double subtractIntercept(double? value)
        {
            return _Utility._toNonNullNumber(value, 0) - this.intercept.Value;
        }
    }
}
