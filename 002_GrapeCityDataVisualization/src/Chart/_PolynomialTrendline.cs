using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Trendline y = a0 + a1·x + ... + an·x^n of the given order; with an intercept given, a0 is fixed to it.
    /// </summary>
    public class _PolynomialTrendline : _FunctionalTrendline
    {
        private readonly double? _order;
        private readonly double? _intercept;

        public _PolynomialTrendline(double? order = null, double? intercept = null)
        {
            _order = order;
            _intercept = intercept;
        }

        protected override void _regress(List<double?> xs, List<double?> ys)
        {
            _setResult(new _OLSMultipleLinearRegression<_Polynomial>(new _Polynomial(_order, _intercept), xs, ys));
        }
    }
}
