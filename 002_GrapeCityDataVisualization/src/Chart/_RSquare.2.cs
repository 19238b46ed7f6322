/*
 * Holds an optional goodness-of-fit value and renders it as a raised variable equal to the number,
 * or as null when no value was given.
 */
using ds = dp;
using dt = dq;
namespace GrapeCity.DataVisualization.Chart
{
    public class _RSquare
    {
    private double? _value;
    public _RSquare(double? rSqaure)
    {
    _value = rSqaure;
    }
    public double? value()
    {
    return _value;
    }
    public Expression expression()
    {
    if (_value.HasValue)
    {
    Expression f;
    (f = Expression._var(dt.j("", 62016)).raise(Expression._multiplyNum(ds.d(24), ds.d(0), ds.a(1) != 0))).append(Expression._eq()).append(Expression._multiplyNum((double)_value.Value, ds.d(32), ds.a(0) != 0));
    return f;
    }
    return null;
    }
    }
}
