/*
 * Models a polynomial curve whose coefficients run from the lowest power up, so coefficients[i]
 * multiplies x^i. matrixX and matrixY turn sample xs and ys into one row per term. setCoefficients
 * stores a solved coefficient list, putting a fixed intercept in front when one is set, and y
 * evaluates the result. The scale and translate methods rewrite the coefficients in place so the
 * same curve holds after the axes are rescaled or shifted, and expression renders it as an
 * equation. A set intercept drops the constant row from matrixX and is subtracted from the ys in
 * matrixY.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    public class _Polynomial : IEquation, IFunction
    {
        private List<double> coefficients = new List<double> { };
        private double? _order;
        private double? _intercept;
        public double? order
        {
            get => this._order;
            set
            {
                // Values that are not positive are ignored, so the previous order is kept.
                if (Functions.TypeOf(value) == "number" && value > 0)
                {
                    this._order = value;
                }
            }
        }
        
        public double? intercept
        {
            get => this._intercept;
            set
            {
                if (Functions.TypeOf(value) == "number")
                {
                    this._intercept = value;
                }
            }
        }

        /// <summary>
        /// Both arguments go through the property setters, so a non-positive order is discarded
        /// here too.
        /// </summary>
        public _Polynomial(double? order = null, double? intercept = null)
        {
            this.order = order;
            this.intercept = intercept;
        }

        public string type()
        {
            return "polynomial";
        }

        public double? y(double? x)
        {
            // Returns null for a non-numeric or NaN x, and before any coefficients have been
            // stored.
            if (Functions.TypeOf(x) != "number" || Functions.isNaN(x) || this.coefficients.Count == 0)
            {
                return null;
            }
            // Sums the terms starting from the constant, e.g. coefficients [1,2,3] at x=2 give
            // 1+2*2+3*4=17.
            var resolvedA = ArrayExtension.get(this.coefficients, 0);
            for (var i = 1; i < this.coefficients.Count; i += 1)
            {
                resolvedA += ArrayExtension.get(this.coefficients, i) * Math.pow(x, i);
            }

            return resolvedA;
        }

        /// <summary>
        /// Returns false for a null or empty list; with an intercept of 5, [2,3] is stored as
        /// [5,2,3].
        /// </summary>
        public bool setCoefficients(List<double> coef)
        {
            if (coef != null)
            {
                if (this.intercept != null)
                {
                    // The intercept is inserted into the caller's own list before it is copied.
                    ArrayExtension.unshift(coef, (double)this.intercept);
                }
                if (coef.Count > 0)
                {
                    this.coefficients = ArrayExtension.slice(coef);
                    return true;
                }
                return false;
            }

            return false;
        }

        public List<List<double>> matrixX(List<double?> xs)
        {
            // The order is capped at one less than the point count and written back, so three
            // points allow at most order 2 in later calls too.
            this.order = Math.min(xs.Count - 1, this.order);
            var order = this.order;
            var intercept = this.intercept;
            // The local order falls back to 1 when none is usable, giving at least the linear row.
            if (order == null || order < 1)
            {
                order = 1;
            }

            var result = new List<List<double>> { };
            if (intercept == null)
            {
                // Only a free intercept needs a row of ones for the constant term.
                ArrayExtension.push(result, xs.ConvertAll(val => 1.0));
            }

            // Null xs count as 0 in the linear row.
            ArrayExtension.push(result, xs.ConvertAll(val => val ?? 0));
            for (var i = 2; i <= order; i += 1)
            {
                List<double> list = new List<double> { };
                foreach (var item in xs)
                {
                    ArrayExtension.push(list, Math.pow(item, i));
                }
                ArrayExtension.push(result, list);
            }

            return result;
        }

        public List<List<double>> matrixY(List<double?> ys)
        {
            var result = new List<List<double>>();
            if (this.intercept == null)
            {
                ArrayExtension.push(result, ys.ConvertAll(o => o ?? 0));
                return result;
            }

            ArrayExtension.push(result, ys.ConvertAll(o => (o ?? 0) - this.intercept.Value));
            return result;
        }

        /// <summary>
        /// Substituting x*sx for x multiplies term i by sx^i, e.g. [1,1,1] with sx=2 becomes
        /// [1,2,4].
        /// </summary>
        public void scaleX(double sx)
        {
            var count = this.coefficients.Count;
            for (var i = 0; i < count; i += 1)
            {
                ArrayExtension.set(this.coefficients, i, ArrayExtension.get(this.coefficients, i) * Math.pow(sx, i));
            }
        }

        /// <summary>
        /// Expands each c_i(x+dx)^i by the binomial theorem into the lower terms; c_i itself is
        /// left as it is. Example: [0,0,1] with dx=1 becomes [1,2,1], which is (x+1)^2.
        /// </summary>
        public void translateX(double dx)
        {
            var count = this.coefficients.Count;
            for (var i = 1; i < count; i += 1)
            {
                for (var j = 0; j < i; j += 1)
                {
                    ArrayExtension.set(this.coefficients, j, ArrayExtension.get(this.coefficients, j) + this.Combination(i, j) * Math.pow(dx, i - j) * ArrayExtension.get(this.coefficients, i));
                }
            }
        }

        public void scaleY(double sy)
        {
            var count = this.coefficients.Count;
            for (var i = 0; i < count; i += 1)
            {
                ArrayExtension.set(this.coefficients, i, ArrayExtension.get(this.coefficients, i) * sy);
            }
        }

        /// <summary>
        /// A vertical shift changes only the constant term.
        /// </summary>
        public void translateY(double dy)
        {
            ArrayExtension.set(this.coefficients, 0, ArrayExtension.get(this.coefficients, 0) + dy);
        }

        public _Polynomial clone()
        {
            var result = new _Polynomial(this.order, this.intercept);
            result.coefficients = ArrayExtension.slice(this.coefficients);
            return result;
        }

        public Expression expression()
        {
            // Terms are appended to the root from the highest power down, and the root is
            // returned.
            var expression = Expression._fx();
            var count = this.coefficients.Count;
            var expr = expression.append(Expression._eq());
            if (count > 1)
            {
                expr = expr.append(Expression._multiplyNum(ArrayExtension.get(this.coefficients, count - 1), Math.min(count, 19), true))
                    .join(Expression._var("x")).raise(Expression._multiplyNum(count - 1, 0, true));
            }

            for (var i = count - 2; i > 0; i -= 1)
            {
                expr = expr.append(Expression._addNum(ArrayExtension.get(this.coefficients, i), Math.min(i + 1, 19), true))
                    .join(Expression._var("x").raise(Expression._multiplyNum(i, 0, true)));
            }

            // A zero constant term is left out of the equation.
            if (ArrayExtension.get(this.coefficients, 0) != 0)
            {
                expr.append(Expression._addNum(ArrayExtension.get(this.coefficients, 0), 1, false));
            }

            return expression;
        }

        /// <summary>
        /// C(a,b)=a!/(b!(a-b)!), e.g. C(2,1)=2/(1*1)=2.
        /// </summary>
        private double Combination(double a, double b)
        {
            return this.Factorial(a) / (this.Factorial(b) * this.Factorial(a - b));
        }

        /// <summary>
        /// Multiplies a into the running product b until a is 1 or less, so 0! and 1! both give 1.
        /// </summary>
        private double Factorial(double a, double b = 1)
        {
            if (a <= 1)
            {
                return b;
            }
            b *= a;
            return this.Factorial(a - 1, b);
        }
    }
}
