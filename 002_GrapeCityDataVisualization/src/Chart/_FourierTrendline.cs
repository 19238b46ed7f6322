using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Trendline given by a Fourier series of the given order; without a period, the equation takes its own.
    /// </summary>
    public class _FourierTrendline : _FunctionalTrendline
    {
        private readonly double? _order;
        private readonly double? _period;

        public _FourierTrendline(double? order = null, double? period = null)
        {
            _order = order;
            _period = period;
        }

        protected override void _regress(List<double?> xs, List<double?> ys)
        {
            _setResult(new _OLSMultipleLinearRegression<_Fourier>(new _Fourier(_order, _period), xs, ys));
        }
    }
}
