/*
 * Fits coefficients by ordinary least squares using small matrix helpers over nested lists.
 * `_regress` takes the design matrix and the y matrix from the equation object, transposes the
 * design matrix, and multiplies it by its transpose. It then inverts that square product with
 * Gauss-Jordan elimination and combines the pieces into a single row of coefficients. When the
 * sizes don't line up or the product is singular, the helpers return null and `_regress` gives
 * null for the fit.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;
    using System;
    using System.Collections.Generic;

    public class _OLSMultipleLinearRegression<T> : _AbstractLinearRegression<T> where T : class, IEquation
    {
        public _OLSMultipleLinearRegression(T equation, List<double?> xs, List<double?> ys) : base(equation, xs, ys)
        {
        }

        /// <summary>
        /// The product is `tY · (tT · inverse(tX · tT))`, and its first row is the coefficient
        /// list. For the sizes to match, `tY` needs as many columns as `tT` has rows.
        /// </summary>
        protected override List<double> _regress(List<double?> xs, List<double?> ys)
        {
            var tX = _equation.matrixX(xs);
            var tT = this._transpose(tX);
            var tY = _equation.matrixY(ys);
            var tInverse = this._matrixInversion(this._matrixDotMultiplication(tX, tT));
            // A null inverse means `tX · tT` is singular or not square, so no unique fit exists.
            if (tInverse != null)
            {
                return this._matrixDotMultiplication(tY, this._matrixDotMultiplication(tT, tInverse)).@get(0);
            }
            return null;
        }

        /// <summary>
        /// This is a plain row-by-column product of an `mA×nA` matrix and an `mB×nB` matrix, giving
        /// `mA×nB`. It returns null when `nA` differs from `mB`.
        /// </summary>
        private List<List<double>> _matrixDotMultiplication(List<List<double>> a, List<List<double>> b)
        {
            var mA = a.Count;
            var nA = a.@get(0).Count;
            var mB = b.Count;
            var nB = b.@get(0).Count;
            if (nA != mB)
            {
                return null;
            }

            var result = new List<List<double>>().initialize(mA);
            for (var i = 0; i < mA; i++)
            {
                result.@set(i, new List<double>().initialize(nB));
                for (var j = 0; j < nB; j++)
                {
                    result.@get(i).@set(j, 0);
                    // Each cell starts at 0 and sums `a[i][k]·b[k][j]` over k. For example,
                    // `[1,2]` times the column `[3,4]` gives `1·3+2·4 = 11`.
                    for (var k = 0; k < nA; k++)
                    {
                        result.@get(i).@set(j, result.@get(i).@get(j) + a.@get(i).@get(k) * b.@get(k).@get(j));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The first row's length sets the number of output rows. Output row `index` collects
        /// element `index` of every input row.
        /// </summary>
        private List<List<double>> _transpose(List<List<double>> a)
        {
            if (a != null)
            {
                return a.@get(0).map((ignored, index) => a.map((_) => _.@get(index)));
            }

            return null;
        }

        /// <summary>
        /// Gauss-Jordan elimination runs on `eA`, a copy of `a`, so the input is left alone. The
        /// same row operations are applied to `iA`, which starts as the identity. When `eA` becomes
        /// the identity, `iA` holds the inverse. For example, `[[0,1],[1,0]]` has a zero first
        /// pivot, so rows are swapped, `eA` becomes the identity, and `iA` becomes `[[0,1],[1,0]]`.
        /// </summary>
        private List<List<double>> _matrixInversion(List<List<double>> a)
        {
            if (a.Count != a.@get(0).Count)
            {
                return null;
            }

            var n = a.Count;
            var iA = new List<List<double>>();
            var eA = new List<List<double>>();
            double number = 0.0;
            for (var i = 0; i < n; i++)
            {
                iA.push(new List<double>());
                eA.push(new List<double>());
                for (var j = 0; j < n; j++)
                {
                    if (i == j)
                    {
                        iA.@get(i).push(1.0);
                    }
                    else
                    {
                        iA.@get(i).push(0.0);
                    }

                    eA.@get(i).push(a.@get(i).@get(j));
                }
            }

            for (var i = 0; i < n; i++)
            {
                number = eA.@get(i).@get(i);
                // A zero pivot is swapped with the first lower row that has a nonzero entry in
                // this column. If no such row exists, the matrix is singular and null is returned.
                if (number == 0.0)
                {
                    for (var j = i + 1; j < n; j++)
                    {
                        if (eA.@get(j).@get(i) != 0.0)
                        {
                            for (var k = 0; k < n; k++)
                            {
                                number = eA.@get(i).@get(k);
                                eA.@get(i).@set(k, eA.@get(j).@get(k));
                                eA.@get(j).@set(k, number);
                                number = iA.@get(i).@get(k);
                                iA.@get(i).@set(k, iA.@get(j).@get(k));
                                iA.@get(j).@set(k, number);
                            }

                            break;
                        }
                    }

                    // `number` was reused as a swap temporary, so the pivot is read again here.
                    number = eA.@get(i).@get(i);
                    if (number == 0.0)
                    {
                        return null;
                    }
                }

                // Dividing the whole row makes the pivot 1.
                for (var j = 0; j < n; j++)
                {
                    eA.@get(i).@set(j, eA.@get(i).@get(j) / number);
                    iA.@get(i).@set(j, iA.@get(i).@get(j) / number);
                }

                for (var j = 0; j < n; j++)
                {
                    if (j != i)
                    {
                        // The factor is saved before the loop because `eA[j][i]` itself becomes 0
                        // when `k` equals `i`.
                        number = eA.@get(j).@get(i);
                        for (var k = 0; k < n; k++)
                        {
                            eA.@get(j).@set(k, eA.@get(j).@get(k) - number * eA.@get(i).@get(k));
                            iA.@get(j).@set(k, iA.@get(j).@get(k) - number * iA.@get(i).@get(k));
                        }
                    }
                }
            }

            return iA;
        }
    }
}
