/*
 * Power-law trend equation y = a·x^b, fitted as a straight line on logarithms. matrixX builds a
 * constant intercept row and a ln x row, and matrixY builds a ln y row, so the regression returns
 * ln a and b. setCoefficients turns the fitted intercept back into a and stores a copy of the
 * pair. y() and expression() then read those stored coefficients.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using static GrapeCity.DataVisualization.TypeScript.Functions;
    using static GrapeCity.DataVisualization.TypeScript.Math;
    using static GrapeCity.DataVisualization.TypeScript.ArrayExtension;
    public class _Power : IEquation, IFunction
    {
    private List<double> _coefficients;
    public string type()
    {
    return dt.j("", 62006);
    }
    public bool setCoefficients(List<double> coef)
    {
    if (coef == null)
    {
    // Nothing is stored on this or any rejected path, so the earlier coefficients stay in place.
    return ds.a(0) != 0;
    }
    if (coef.Count < ds.a(2))
    {
    return ds.a(0) != 0;
    }
    // The fit produces ln a, so exp restores the multiplier while the exponent passes through
    // unchanged; for example, 0.693 becomes about 2.
    coef = new List<double>() {exp(new double?(get(coef, ds.a(0)))), get(coef, ds.a(1))};
    if (isNaN(get(coef, ds.a(0))) || isNaN(get(coef, ds.a(1))))
    {
    return ds.a(0) != 0;
    }
    // A zero multiplier is rejected, since the curve would then be flat.
    if (get(coef, ds.a(0)) == ds.d(0))
    {
    return ds.a(0) != 0;
    }
    if (isNaN(get(coef, ds.a(0))) || isNaN(get(coef, ds.a(1))))
    {
    return ds.a(0) != 0;
    }
    _coefficients = slice(coef);
    return ds.a(1) != 0;
    }
    public List<List<double>> matrixX(List<double?> xs)
    {
    List<List<double>> f = new List<List<double>>();
    f.push(new List<double>[]
    {
    xs.map(x => ds.d(1))
    });
    f.push(new List<double>[]
    {
    xs.map(x => log(x))
    });
    return f;
    }
    public List<List<double>> matrixY(List<double?> ys)
    {
    List<List<double>> f = new List<List<double>>();
    List<double> g = ys.map(y => log(y));
    f.push(new List<double>[]
    {
    g
    });
    return f;
    }
    public double? y(double? x)
    {
    if (TypeOf(x) != dt.j("", 60112) || isNaN(x))
    {
    return null;
    }
    // Non-positive x is left out because the fit was done on log x; for example, a = 2, b = 3 and
    // x = 2 give 2·8 = 16.
    if (!(x <= ds.d(0)) && _coefficients.Count == ds.a(2))
    {
    return get(_coefficients, ds.a(0)) * pow(x, new double?(get(_coefficients, ds.a(1))));
    }
    return null;
    }
    public Expression expression()
    {
    Expression f;
    (f = Expression._fx()).append(Expression._eq()).append(Expression._multiplyNum(get(_coefficients, ds.a(0)), ds.d(26), ds.a(1) != 0)).join(Expression._var(dt.j("", 60852)).raise(Expression._multiplyNum(get(_coefficients, ds.a(1)), ds.d(26), ds.a(1) != 0)));
    return f;
    }
    }
}
