/*
 * Builds the style for one stock point by starting from a default with a fixed dark color and then
 * layering options. The order is config style, then alt style or plot style, then series style and
 * finally the internal styles, with each later apply able to override earlier values. Fill is
 * cleared when no alt fill is configured.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _StockPointWithOriginalAltStyleBuilder<TPointView> : _PointWithSeriesStyleBuilder<TPointView>
        where TPointView : class, IStockPointView, IWithSeriesStyle
    {
        protected override IStyle _buildDefaultStyle()
        {
            return _StyleUtility._buildStyle(null, null, null, "#333333", 1, null, null);
        }

        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            // The order of these calls sets precedence, because each apply can overwrite what
            // earlier ones set.
            _OptionUtility._applyStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().style);

            _OptionUtility._applyDataPointStyleOption(style, this._getAltStyleOption(pointView));

            var altStyleOption = pointView._getPlotDefinition()._plotConfigOption.altStyle;
            // Unless the alt style sets a fill or a fill opacity, the fill is set to none, so the
            // point stays unfilled unless a later series or internal style supplies one.
            if (altStyleOption == null || (altStyleOption.fillOpacity == null && altStyleOption.fill == null))
            {
                _StyleUtility._applyFill(style, _CssColor._none());
            }

            _OptionUtility._applyDataPointStyleOption(style, pointView._getSeriesStyleOption());

            _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
            _OptionUtility._applyDataPointStyleOption(style, pointView._getInternalSeriesStyleOption());
        }

        private GrapeCity.DataVisualization.Options.IDataPointStyleOption _getAltStyleOption(TPointView pointView)
        {
            // Falls back to the plot's main style when no alt style is configured.
            var option = pointView._getPlotDefinition()._plotConfigOption.altStyle != null ? pointView._getPlotDefinition()._plotConfigOption.altStyle : pointView._getPlotDefinition()._plotConfigOption.style;
            return option;
        }
    }
}
