/*
 * Models two regression curves: a straight line y = c0 + c1·x and a logarithmic curve y = c0 +
 * c1·ln x. Each keeps a two-entry coefficient list that setCoefficients fills, and y and
 * expression read it, so it must be set before they are called. y returns null instead of a value
 * when the input is not a number or is NaN. The logarithmic model also supplies fitting matrices
 * from sample data, while the linear model returns null from both matrix methods.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.TypeScript;
using jp = GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class _Linear : IEquation, IFunction
    {
        private List<double> coefficients;

        /// <summary>
        /// Stays null unless a number is assigned. When set, setCoefficients uses it as c0 in place
        /// of a fitted intercept.
        /// </summary>
        private double? interceptValue;

        #region ctor
        public _Linear(double? intercept = null)
        {
            this.intercept = intercept;
        }
        #endregion

        #region prop
        public double? intercept
        {
            set
            {
                // Values for which TypeOf does not report "number" are ignored, so the previous
                // intercept is kept.
                if (jp::Functions.TypeOf(value) == "number")
                {
                    interceptValue = value;
                }
            }
            get
            {
                return interceptValue;
            }
        }
        #endregion

        #region method
        public string type()
        {
            return "linear";
        }

        public double? y(double? x)
        {
            // The double negation means this branch runs only when x is a number and not NaN.
            if (!(jp::Functions.TypeOf(x) != "number") && !jp::Functions.isNaN(x))
            {
                double c = coefficients.get<double>(0);
                double d;
                double? f = x;
                double e = coefficients.get<double>(1);
                double? g;
                if (f != null)
                {
                    g = f.GetValueOrDefault() * e;
                }
                else
                {
                    g = default;
                }
                if (!g.HasValue)
                {
                    return null;
                }
                d = g.GetValueOrDefault();
                // Example: with coefficients [2, 3] and x = 4, g is 3·4 = 12 and the result is 2 +
                // 12 = 14.
                return c + d;
            }
            else
            {
                return null;
            }
        }

        public bool setCoefficients(List<double> coef)
        {
            if (coef != null)
            {
                // With a fixed intercept the caller's list holds only the slope at index 0, so the
                // stored pair becomes [intercept, slope]. Example: intercept 5 and coef [0.5] give
                // [5, 0.5]. Otherwise the first two entries are taken as [intercept, slope].
                coef = intercept != null ? new List<double> { intercept.Value, coef.get<double>(0) } : new List<double> { coef.get<double>(0), coef.get<double>(1) };

                // A NaN in either entry rejects the update and keeps the earlier coefficients.
                if (!jp::Functions.isNaN(coef.get<double>(0)) && !jp::Functions.isNaN(coef.get<double>(1)))
                {
                    this.coefficients = coef.slice<double>();

                    return true;
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        public List<List<double>> matrixX(List<double?> xs)
        {
            return null;
        }

        public List<List<double>> matrixY(List<double?> ys)
        {
            return null;
        }

        public Expression expression()
        {
            var expression = Expression._fx();
            // The slope term joined with x comes first and the intercept is added after it,
            // matching y = c0 + c1·x.
            expression.append(Expression._eq())
                      .append(Expression._multiplyNum(coefficients.get<double>(1), 1))
                      .join(Expression._var("x"))
                      .append(Expression._addNum(coefficients.get<double>(0), 1));

            return expression;
        }
        #endregion
    }

    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class _Logarithmic : IEquation, IFunction
    {
        private List<double> coefficients;

        #region method
        public string type()
        {
            return "logarithmic";
        }

        public double? y(double? x)
        {
            if (!(jp::Functions.TypeOf(x) != "number") && !jp::Functions.isNaN(x))
            {
                // The natural log has no real value for zero or negative x, so those points get no
                // y.
                if (x <= 0)
                {
                    return null;
                }

                // Example: with coefficients [1, 2] and x = e, ln x is 1, so y is 1 + 2·1 = 3.
                return coefficients.get<double>(0) + coefficients.get<double>(1) * jp::Math.log(x);
            }
            else
            {
                return null;
            }
        }

        public bool setCoefficients(List<double> coef)
        {
            if (coef != null)
            {
                if (!jp::Functions.isNaN(coef.get<double>(0)) && !jp::Functions.isNaN(coef.get<double>(1)))
                {
                    this.coefficients = coef.slice<double>();

                    return true;
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        public List<List<double>> matrixX(List<double?> xs)
        {
            var xss = new List<List<double>>();

            // Builds two rows, each as long as xs. The row of ones pairs with the intercept c0 and
            // the row of ln x pairs with the slope c1.
            xss.push(new List<double>[]
            {
                xs.map(a => 1.0),
                xs.map(a => jp::Math.log(a))
            });

            return xss;
        }

        public List<List<double>> matrixY(List<double?> ys)
        {
            var xss = new List<List<double>>();

            xss.push(new List<double>[]
            {
                ys.map(a => a ?? .0)
            });

            return xss;
        }

        public Expression expression()
        {
            var expression = Expression._fx();
            expression.append(Expression._eq())
                      .append(Expression._multiplyNum(coefficients.get<double>(1), 1, true))
                      .join(Expression._var("ln x"))
                      .append(Expression._addNum(coefficients.get<double>(0), 1, false));

            return expression;
        }
        #endregion
    }
}
