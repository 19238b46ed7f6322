/*
 * Builds the effective style of one Cartesian data point by applying style options to a single
 * IStyle object, one scope after another from chart-wide down to the point itself.
 * _applyDataPointStyle handles the point's body style and _applyDataPointSymbolStyle its symbol
 * style, and both follow the same scope order. For overlay series, both skip the series definition
 * option and the series internal style.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPointStyleBuilder<TPointView> : _PointStyleBuilder<TPointView> where TPointView : class, ICartesianPointView
    {
        #region override methods

        protected override TPointView _toPointView(IPointView pointView)
        {
            // Any view that is not an ICartesianPointView raises a conversion error.
            if (pointView is ICartesianPointView)
            {
                return (TPointView)pointView;
            }

            throw new RuntimeError(ErrorCode.ConversionError);
        }

        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            // The chart-wide configuration style is applied only on this path; the symbol path
            // starts at the plot level.
            var chartOption = pointView._getPlotView()._getDefinition()._getDvConfigOption();
            _OptionUtility._applyStyleOption(style, chartOption.style);

            var plotDefinition = pointView._getPlotView()._getDefinition();
            var plotOption = plotDefinition._plotConfigOption;
            _OptionUtility._applyDataPointStyleOption(style, plotOption.style);

            var seriesView = pointView._getCartesianSeriesView();
            var seriesDefinition = seriesView._getDefinition();
            var seriesOption = seriesDefinition._seriesConfigOption;
            // For an overlay series the series definition option and the series internal style are
            // skipped, while the series style and the point's own internal style below are applied
            // either way.
            var isOverlay = seriesDefinition._isOverlay();
            if (!isOverlay)
            {
                _OptionUtility._applyDataPointStyleOption(style, seriesOption.style);
                _OptionUtility._applyDataPointStyleOption(style, seriesView._internalStyle());
            }

            _OptionUtility._applyDataPointStyleOption(style, seriesView._seriesStyle());
            // The point's internal style is the last option applied to the shared style object.
            _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
        }

        protected override void _applyDataPointSymbolStyle(IStyle style, TPointView pointView)
        {
            var plotDefinition = pointView._getPlotView()._getDefinition();
            var plotOption = plotDefinition._plotConfigOption;
            // The order matches _applyDataPointStyle: plot, then the series definition and series
            // internal style when not an overlay, then the series style and finally the point
            // style.
            _OptionUtility._applyDataPointSymbolStyleOption(style, plotOption.style);

            var seriesView = pointView._getCartesianSeriesView();
            var seriesDefinition = seriesView._getDefinition();
            var seriesOption = seriesDefinition._seriesConfigOption;
            var isOverlay = seriesDefinition._isOverlay();
            if (!isOverlay)
            {
                _OptionUtility._applyDataPointSymbolStyleOption(style, seriesOption.style);
                _OptionUtility._applyDataPointSymbolStyleOption(style, seriesView._internalStyle());
            }

            _OptionUtility._applyDataPointSymbolStyleOption(style, seriesView._seriesStyle());
            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._internalStyle());
        }
        #endregion

    }
}
