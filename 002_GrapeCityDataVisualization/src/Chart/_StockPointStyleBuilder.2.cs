/*
 * Builds draw styles for stock points by layering options onto one style object. Each option is
 * applied in turn onto the same style: the config style, then the plot's regular or alternate
 * stock style, then the series style and the internal point and series styles. Alternate points
 * lose their fill unless the alternate style sets a fill or fill opacity. Point views that are not
 * stock views are rejected with an error.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockPointStyleBuilder<TPointView> : _CartesianPointStyleBuilder<TPointView> where TPointView : class, IStockPointView
    {
        public _StockPointStyleBuilder(bool useSymbolStyle = false, IPointColorBuilder pointColorBuilder = null) : base(useSymbolStyle, pointColorBuilder)
        {
        }

        /// <summary>
        /// Both type checks must pass before the cast; anything else throws ArgumentInvalid.
        /// </summary>
        protected override TPointView _toPointView(IPointView pointView)
        {
            if (pointView is ICartesianPointView cartesianPointView)
            {
                if (cartesianPointView is IStockPointView)
                {
                    return (TPointView) pointView;
                }
            }
            throw new RuntimeError(ErrorCode.ArgumentInvalid);
        }

        protected override IStyle _buildDefaultStyle()
        {
            // The default is built from three null arguments, the color #000000 and 1.
            return _StyleUtility._buildStyle(null, null, null, "#000000", 1);
        }

        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            _OptionUtility._applyStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().style);

            _OptionUtility._applyDataPointStyleOption(style, _stockDataPointStyle(pointView));

            if (pointView._isAlternate())
            {
                var option = pointView._getPlotView()._getDefinition()._plotConfigOption.altStyle;
                // A missing altStyle, or one with neither fill nor fillOpacity, makes alternate
                // points draw with no fill.
                if (option == null || (option.fill == null && option.fillOpacity == null))
                    _StyleUtility._applyFill(style, _CssColor._none());
            }

            _OptionUtility._applyDataPointStyleOption(style, pointView._getCartesianSeriesView()._seriesStyle());
            _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
            _OptionUtility._applyDataPointStyleOption(style, pointView._getCartesianSeriesView()._internalStyle());
        }

        /// <summary>
        /// Alternate points use altStyle when it is set; otherwise, and for all other points, the
        /// plot's regular style is returned.
        /// </summary>
        protected IDataPointStyleOption _stockDataPointStyle(TPointView pointView)
        {
            if (pointView._isAlternate())
            {
                if (pointView._getPlotView()._getDefinition()._plotConfigOption.altStyle != null)
                    return pointView._getPlotView()._getDefinition()._plotConfigOption.altStyle;
            }

            return pointView._getPlotView()._getDefinition()._plotConfigOption.style;
        }
    }
}
