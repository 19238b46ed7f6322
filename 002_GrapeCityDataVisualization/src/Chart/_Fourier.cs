/*
 * Models a truncated Fourier series y = a0 + Σ (a_k·cos(k·ω·x) + b_k·sin(k·ω·x)) and fits it by
 * linear least squares, where ω is _Utility._PI2 * 2 divided by the period. matrixX builds one
 * constant column plus a cosine and a sine column for each harmonic up to order. matrixY passes
 * the ys through unchanged, with nulls as 0. The solved coefficients, laid out as [a0, a1, b1, a2,
 * b2, …], are stored by setCoefficients and read in that same order by y and expression. ω is
 * computed once in the constructor, so y and expression use the period given there.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Fourier : IEquation, IFunction
    {
        /// <summary>
        /// Index 0 is the constant; each later pair is the cosine and then the sine weight of one
        /// harmonic.
        /// </summary>
        private List<double> coefficients;

        private double? orderValue;
        public double? order
        {
            get
            {
                return this.orderValue;
            }
            set
            {
                double? newOrder = value;
                double zero = 0;
                // Only a positive value is stored; any other value leaves the previous order in
                // place.
                if (Functions.TypeOf(value) != "undefined" && (newOrder.GetValueOrDefault() > zero & newOrder.HasValue))
                {
                    this.orderValue = value;
                }
            }
        }

        private double? periodValue;
        public double? period
        {
            get
            {
                // An unset period falls back to _Utility._PI2 * 2, which makes the frequency
                // exactly 1.
                if (!this.periodValue.HasValue)
                {
                    return _Utility._PI2 * 2;
                }
                return this.periodValue;
            }
            set
            {
                double? newPeriod = value;
                double zero = 0;
                // As with order, zero, negative or null values are ignored.
                if (value.HasValue && (newPeriod.GetValueOrDefault() > zero & newPeriod.HasValue))
                {
                    this.periodValue = value;
                }
            }
        }

        private double frequency;
        public _Fourier(double? order = default, double? period = default)
        {
            this.order = order;
            this.period = period;
            // The frequency is fixed here: a later change to period reaches matrixX, which reads
            // period at call time, but not y or expression.
            this.frequency = (_Utility._PI2 * 2) / (double)this.period.Value;
        }

        public string type()
        {
            return "fourier";
        }

        public double? y(double? x)
        {
            if (Functions.TypeOf(x) == "undefined" || Functions.isNaN(x))
            {
                return null;
            }
            // The constant a0 starts the sum, and each pass of the loop adds one cosine/sine pair.
            double sum = ((double)(this.coefficients).get<double>(0));
            for (int index = (1); index < this.coefficients.Count; index += 2)
            {
                // Integer division maps index 1 to harmonic 1, 3 to 2 and 5 to 3, so the harmonic
                // follows the coefficient layout.
                double harmonic = (index - 1) / 2 + 1;
                sum = sum + (this.coefficients.get<double>(index) * Math.cos(this.frequency * harmonic * x) + this.coefficients.get<double>(index + 1) * Math.sin(this.frequency * harmonic * x));
            }
            return sum;
        }

        public bool setCoefficients(List<double> coef)
        {
            // At least two values and a numeric frequency are required; otherwise the earlier
            // coefficients stay.
            if (coef != null && coef.Count > 1 && !Functions.isNaN(this.frequency))
            {
                this.coefficients = coef.slice<double>();
                return true;
            }
            return false;
        }

        public List<List<double>> matrixX(List<double?> xs)
        {
            List<List<double>> result = new List<List<double>>();
            double? maxOrder = this.order;
            // A missing order, or one below 1, still yields one harmonic, so the matrix always has
            // at least three columns.
            if (!maxOrder.HasValue || (maxOrder < 1))
            {
                maxOrder = 1;
            }
            result.push<List<double>>(new List<double>[1]{
                            xs.map<double, double?>(a => { return 1; })
            });
            double delta = _Utility._PI2 * 2;
            double order = this.period.Value;
            double v = delta / order;
            // Example: order 2 gives the columns 1, cos(ωx), sin(ωx), cos(2ωx) and sin(2ωx), five
            // in all, matching five coefficients; a fractional order such as 2.5 also stops after
            // k = 2.
            for (double k = (1); (k <= maxOrder.Value); k += 1)
            {
                List<double> _col1 = new List<double>();
                List<double> _col2 = new List<double>();
                foreach (var x in xs)
                {
                    // Null x values enter the matrix as 0.
                    double item = _Utility._toNonNullNumber(x, 0);
                    _col1.push<double>(new double[1]{
                        Math.cos(v * k * item)
                    });
                    _col2.push<double>(new double[1]{
                        Math.sin(v * k * item)
                    });
                }
                result.push<List<double>>(new List<double>[1]{
                    _col1
                });
                result.push<List<double>>(new List<double>[1]{
                    _col2
                });
            }
            return result;
        }

        public List<List<double>> matrixY(List<double?> ys)
        {
            List<List<double>> result = new List<List<double>>();
            // No transform is needed because the series is linear in its coefficients; null ys
            // become 0.
            result.push<List<double>>(new List<double>[1]{
                ys.map<double, double?>(a=> { return a.HasValue ? (double)a : 0; })
            });
            return result;
        }

        public Expression expression()
        {
            Expression result = Expression._fx();
            Expression current = result.append(Expression._eq());
            // Each pass renders one harmonic pair, so the terms appear as a1·cos(ωx), b1·sin(ωx),
            // then the next pair.
            for (int index = (1); index < this.coefficients.Count; index += 2)
            {
                double harmonic = (index - 1) / 2 + 1;
                double angle = harmonic * this.frequency;
                double digits = Math.min(harmonic + 1, 1);
                if (index != 1)
                {
                    current = current.append(Expression._addNum(this.coefficients.get<double>(index), digits, true));
                }
                else
                {
                    current = current.append(Expression._multiplyNum(this.coefficients.get<double>(index), digits, true));
                }
                current = current.join(Expression._cos()).join(Expression._multiplyNum(angle, digits, true)).join(Expression._var("x")).append(Expression._addNum(this.coefficients.get<double>(index + 1), digits, true)).join(Expression._sin()).join(Expression._multiplyNum(angle, digits, true)).join(Expression._var("x"));
            }
            // The constant a0 is appended after all the harmonic terms.
            current.append(Expression._addNum(this.coefficients.get<double>(0), 1, false));
            return result;
        }
    }
}
