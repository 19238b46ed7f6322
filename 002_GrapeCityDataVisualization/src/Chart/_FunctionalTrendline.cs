using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A trendline given by a function fitted to the data by least squares (linear, exponential,
    /// logarithmic, power, polynomial, Fourier). After <see cref="_fit"/> it holds the fitted function
    /// and its coefficient of determination; both are null when the data could not be fitted.
    /// </summary>
    public abstract class _FunctionalTrendline
    {
        private IFunction _function;
        private _RSquare _rSquare;

        /// <summary>
        /// Fits the function of this trendline to the given points.
        /// </summary>
        public void _fit(List<double?> xs, List<double?> ys)
        {
            _function = null;
            _rSquare = null;
            _regress(xs, ys);
        }

        public IFunction _getFunction()
        {
            return _function;
        }

        public _RSquare _getRSquare()
        {
            return _rSquare;
        }

        /// <summary>
        /// Runs the regression of this trendline's equation and keeps its result with <see cref="_setResult"/>.
        /// </summary>
        protected abstract void _regress(List<double?> xs, List<double?> ys);

        protected void _setResult<T>(ILinearRegression<T> regression) where T : IEquation
        {
            _function = regression.equation();
            _rSquare = regression.rSquare();
        }
    }
}
