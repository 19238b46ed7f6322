using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Trendline y = a + b·x; with an intercept given, a is fixed to it.
    /// </summary>
    public class _LinearTrendline : _FunctionalTrendline
    {
        private readonly double? _intercept;

        public _LinearTrendline(double? intercept = null)
        {
            _intercept = intercept;
        }

        protected override void _regress(List<double?> xs, List<double?> ys)
        {
            _setResult(new _SimpleLinearRegression<_Linear>(new _Linear(_intercept), xs, ys));
        }
    }
}
