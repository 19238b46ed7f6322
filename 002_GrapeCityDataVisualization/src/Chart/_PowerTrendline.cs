/*
 * Fits the power trendline by running an _OLSMultipleLinearRegression over a _Power model and the
 * points, then storing that fit through _setResult.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Trendline y = a·x^b.
    /// </summary>
    public class _PowerTrendline : _FunctionalTrendline
    {
        protected override void _regress(List<double?> xs, List<double?> ys)
        {
            _setResult(new _OLSMultipleLinearRegression<_Power>(new _Power(), xs, ys));
        }
    }
}
