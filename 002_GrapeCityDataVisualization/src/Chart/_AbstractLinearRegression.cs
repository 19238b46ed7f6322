/*
 * Fits an equation to paired x and y lists and reports how well it fits. The constructor asks the
 * subclass's _regress for coefficients and hands them to the equation. Only if the equation
 * accepts them does it compute R squared, by predicting each x and squaring the correlation
 * between the actual and predicted y values. When the coefficients are rejected, equation()
 * returns default and rSquare() returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _AbstractLinearRegression<T> : ILinearRegression<T> where T : class, IEquation
    {
        protected T _equation;
        private System.Double? _rSquare;
        private System.Boolean _isValid;
        /// <summary>
        /// Subclasses return the coefficient list, whose layout must match what the equation's
        /// setCoefficients expects.
        /// </summary>
        protected abstract List<System.Double> _regress(List<System.Double?> xs, List<System.Double?> ys);
        public _AbstractLinearRegression(T equation, List<System.Double?> xs, List<System.Double?> ys)
        {
            this._rSquare = (default);
            this._equation = (equation);
            // The assignment inside the condition records validity first, so R squared is computed
            // only for accepted coefficients.
            if (this._isValid = this._equation.setCoefficients(this._regress(xs, ys)))
            {
                this._rSquare = (this.computeRSquare(xs, ys));
            }
            ;
        }
        public T equation() => !this._isValid ? default : this._equation;
        public _RSquare rSquare() => !this._isValid ? null : new _RSquare(this._rSquare);
        private System.Double? computeRSquare(List<System.Double?> xs, List<System.Double?> ys)
        {
            if (this._equation == null)
            {
                return null;
            }
            // Points the equation cannot evaluate come back as null, and correlationSquare later
            // treats them as 0.
            var predicted = ArrayExtension.map(xs, new Func<System.Double?, double?>(this.predict));
            if (predicted == null)
            {
                return null;
            }
            return this.correlationSquare(ys, predicted);
        }
        private System.Double? correlationSquare(List<System.Double?> actual, List<System.Double?> predicted)
        {
            double covariance, actualVariance, predictedVariance;
            int i;
            // Lists of different lengths return null rather than pairing mismatched points.
            if (actual.Count != predicted.Count)
            {
                return null;
            }
            // Null entries count as 0, so they still enter the means and sums.
            var k = ArrayExtension.map(actual, (System.Double? v) => v != null ? v.Value : 0d);
            var l = ArrayExtension.map(predicted, (System.Double? v) => v != null ? v.Value : 0d);
            // For empty lists, 0 divided by a zero count gives NaN, which carries into the result.
            var m = ArrayExtension.reduce<double>(k, (double a, double b) => a + b, 0d) / (k.Count);
            var n = ArrayExtension.reduce<double>(l, (double a, double b) => a + b, 0d) / (l.Count);
            covariance = actualVariance = predictedVariance = 0d;
            i = 0;
            for (; i < k.Count; i = i + 1)
            {
                covariance = covariance + (ArrayExtension.get(k, i) - m) * (ArrayExtension.get(l, i) - n);
                actualVariance = actualVariance + (ArrayExtension.get(k, i) - m) * (ArrayExtension.get(k, i) - m);
                predictedVariance = predictedVariance + (ArrayExtension.get(l, i) - n) * (ArrayExtension.get(l, i) - n);
            }
            ;
            // Squared Pearson correlation. For actual 1,2,3 and predicted 2,4,6, the means are 2
            // and 4, the covariance sum is 4 and the variances are 2 and 8, so 16/16 = 1. A
            // constant series makes every term zero, giving 0/0 = NaN.
            return covariance * covariance / (actualVariance * predictedVariance);
        }
        private System.Double? predict(System.Double? x) => this._equation.y(x);
    }
}
