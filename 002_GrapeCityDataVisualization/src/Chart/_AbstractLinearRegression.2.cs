/*
 * Base class for linear regression fits over nullable x and y lists, where subclasses supply the
 * fit and the equation object. equation() and rSquare() return results only once the instance is
 * flagged as regressed, and otherwise give the default value or null. The goodness of fit is found
 * by passing each x through the equation's y and squaring the Pearson correlation between the
 * actual ys and those predictions.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using static GrapeCity.DataVisualization.TypeScript.ArrayExtension;
    public abstract class _AbstractLinearRegression<T> : ILinearRegression<T> where T : IEquation
    {
    protected T _equation;
    private double? _rSquareValue;
    private bool _regressed;
    /// <summary>
    /// Subclasses implement the fit itself from the paired x and y lists.
    /// </summary>
    protected abstract List<double> _regress(List<double?> xs, List<double?> ys);
    public T equation()
    {
    if (_regressed)
    {
    return _equation;
    }
    return default(T);
    }
    public _RSquare rSquare()
    {
    if (_regressed)
    {
    return new _RSquare(_rSquareValue);
    }
    return null;
    }
    private double? calculateRSquare(List<double?> xs, List<double?> ys)
    {
    if (_equation != null)
    {
    // Missing inputs or out-of-domain x values show up here as null predictions.
    List<double?> list = xs.map(new Func<double?, double?>(predict));
    if (list != null)
    {
    return correlationSquared(ys, list);
    }
    }
    return null;
    }
    private double? correlationSquared(List<double?> actual, List<double?> predicted)
    {
    double d = ds.d(0);
    double d2 = ds.d(0);
    double d3 = ds.d(0);
    // Pairs are matched by index, so lists of different lengths give no result.
    if (actual.Count != predicted.Count)
    {
    return null;
    }
    // Null entries are filled in rather than skipped, so they still count toward the means and the
    // sums.
    List<double> list = actual.map(delegate(double? value)
        {
            if (value.HasValue)
            {
                return value.Value;
            }
            return ds.d(0);
        });
    List<double> list2 = predicted.map(delegate(double? value)
        {
            if (value.HasValue)
            {
                return value.Value;
            }
            return ds.d(0);
        });
    double num = list.reduce((double a, double b) => a + b, ds.d(0)) / (double)list.Count;
    double num2 = list2.reduce((double a, double b) => a + b, ds.d(0)) / (double)list2.Count;
    for (int i = ds.a(0); i < list.Count; i++)
    {
    d += (get(list, i) - num) * (get(list2, i) - num2);
    d3 += (get(list, i) - num) * (get(list, i) - num);
    d2 += (get(list2, i) - num2) * (get(list2, i) - num2);
    }
    // The squared cross-deviation sum is divided by the product of both squared-deviation sums;
    // for example, 4 against 2 and 8 gives 16/16 = 1.
    return new double?(d * d / (d3 * d2));
    }
    private double? predict(double? x)
    {
    return _equation.y(x);
    }
    }
}
