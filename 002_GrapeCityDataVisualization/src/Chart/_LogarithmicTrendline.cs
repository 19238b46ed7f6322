/*
 * Fits the trendline by passing the x and y lists, together with a _Logarithmic model, to
 * _OLSMultipleLinearRegression, and stores the result with _setResult.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Trendline y = a + b·ln(x).
    /// </summary>
    public class _LogarithmicTrendline : _FunctionalTrendline
    {
        protected override void _regress(List<double?> xs, List<double?> ys)
        {
            _setResult(new _OLSMultipleLinearRegression<_Logarithmic>(new _Logarithmic(), xs, ys));
        }
    }
}
