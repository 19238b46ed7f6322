/*
 * Fits regression coefficients by ordinary least squares. _regress gets design and response
 * matrices from the equation, forms the normal-equation matrix, inverts it and multiplies back.
 * The private helpers work on matrices stored as lists of rows. _multiply returns null when inner
 * sizes differ, _inverse returns null when its input is not square or is singular, and _regress
 * turns a null inverse into a null result.
 */
using System;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _OLSMultipleLinearRegression<T> : _AbstractLinearRegression<T> where T:class, IEquation
    {
        public _OLSMultipleLinearRegression(T equation,List<double?> xs,List<double?> ys):base(equation,xs,ys)
        { }
        protected override List<double> _regress(List<double?> xs,List<double?> ys)
        {
            List<List<double>> Xs = _equation.matrixX(xs);
            List<List<double>> Ys = _equation.matrixY(ys);

            List<List<double>> xT = null,xTx = null,xTxInverse = null;
            xT = _transpose(Xs);
            // Xs is multiplied by its own transpose, so Xs is read with one row per term: f rows
            // of n samples give an f×f matrix.
            xTx = _multiply(Xs,xT);
            xTxInverse = _inverse(xTx);
            if (xTxInverse == null)
                return null;
            // Computes Ys·Xᵀ·(X·Xᵀ)⁻¹. With Ys as one row of n values this yields a single 1×f
            // row, returned as the coefficient list.
            return _multiply(Ys, _multiply(xT, xTxInverse)).get(0);
        }
        private List<List<double>> _multiply(List<List<double>> a,List<List<double>> b)
        {
            int n = a.Count;
            int m = a.get(0).Count, p = b.Count,q=b.get(0).Count;
            // A product needs the columns of a to match the rows of b; otherwise null is returned.
            if (m != p)
            {
                return null;
            }
            // The result has a's row count n and b's column count q.
            List<List<double>> ret = new List<List<double>>().initialize(n);
            for(int i=0;i<n;i++)
            {
                ret.set(i, new List<double>().initialize(q));
                for(int j=0;j<q;j++)
                {
                    ret.get(i).set(j,0);
                    for(int k=0;k<m;k++)
                    {
                        ret.get(i).set(j,ret.get(i).get(j)+a.get(i).get(k)* b.get(k).get(j));
                    }
                }
            }
            return ret;
        }
        private List<List<double>> _transpose(List<List<double>> a)
        {
            if (a == null)
                return null;
            // The column count comes from the first row, and row j of the result gathers element j
            // of every row, so [[1,2],[3,4]] becomes [[1,3],[2,4]].
            return a.get(0).map((x,j)=> a.map((y)=>y.get(j)));
        }
        private List<List<double>> _inverse(List<List<double>> a)
        {
            // Only square matrices can be inverted; anything else yields null.
            if (a.Count != a.get(0).Count)
                return null;
            int m = a.Count;
            List<List<double>> I = new List<List<double>>();
            List<List<double>> ret = new List<List<double>>();
            for (int i = 0; i < m; i++)
            {
                I.push(new List<double>());
                ret.push(new List<double>());
                for (int j = 0; j < m; j++)
                {
                    if (i == j)
                    {
                        I.get(i).push(1);
                    }
                    else
                    {
                        I.get(i).push(0);
                    }
                    ret.get(i).push(a.get(i).get(j));
                }
            }
            double n;
            for (int i = 0; i < m; i++)
            {
                n = ret.get(i).get(i);
                // A zero pivot is exchanged with the first lower row that has a nonzero entry in
                // this column. If there is none, the matrix is singular and null is returned. The
                // test is an exact zero comparison.
                if(n == 0)
                {
                    for (int j = i + 1; j < m; j++)
                    {
                        if (ret.get(j).get(i) != 0)
                        {
                            for (int k = 0; k < m; k++)
                            {
                                n = ret.get(i).get(k);
                                ret.get(i).set(k, ret.get(j).get(k));
                                ret.get(j).set(k, n);
                                n = I.get(i).get(k);
                                I.get(i).set(k, I.get(j).get(k));
                                I.get(j).set(k, n);

                            }
                            break;
                        }
                    }
                    n = ret.get(i).get(i);
                    if (n == 0)
                        return null;
                }
                // Scales the pivot row so its pivot becomes 1. For example, [[2,0],[0,4]] ends as
                // I = [[0.5,0],[0,0.25]].
                for (int j = 0; j < m; j++)
                {
                    ret.get(i).set(j,ret.get(i).get(j) / n);
                    I.get(i).set(j, I.get(i).get(j) / n);
                }
                // Clears column i from every other row, above and below the pivot, so no separate
                // back-substitution pass is needed.
                for (int j = 0; j < m;j++)
                {
                    if(j!=i)
                    {
                        n = ret.get(j).get(i);
                        for (int k = 0;k< m;k++)
                        {
                            ret.get(j).set(k, ret.get(j).get(k) - n * ret.get(i).get(k));
                            I.get(j).set(k,I.get(j).get(k) - n * I.get(i).get(k));
                        }
                    }
                }
            }

            return I;
        }
    }
}
