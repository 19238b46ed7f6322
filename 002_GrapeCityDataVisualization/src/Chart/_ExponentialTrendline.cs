using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Trendline y = a·e^(b·x); with an intercept given, a is fixed to it.
    /// </summary>
    public class _ExponentialTrendline : _FunctionalTrendline
    {
        private readonly double? _intercept;

        public _ExponentialTrendline(double? intercept = null)
        {
            _intercept = intercept;
        }

        protected override void _regress(List<double?> xs, List<double?> ys)
        {
            _setResult(new _OLSMultipleLinearRegression<_Exponential>(new _Exponential(_intercept), xs, ys));
        }
    }
}
