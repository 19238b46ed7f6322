/*
 * Builds a stock point style from the plot's alt style instead of its main style. The dv-config
 * style is applied first, then the alt style, or the main style when there is no alt style, then
 * the series and internal layers. The default style only sets a stroke opacity of 1.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.CoordinateSystems;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockPointWithOriginalAltStyleBuilder<TPointView> : _PointWithSeriesStyleBuilder<TPointView>
        where TPointView : class, IStockPointView, IWithSeriesStyle
    {
        protected override IStyle _buildDefaultStyle()
        {
            return _StyleUtility._buildStyle(strokeOpacity: 1);
        }

        private IDataPointStyleOption getAltStyleOption(TPointView pointView)
        {
            // When altStyle is null this falls back to the main style, so points still receive
            // settings from style.
            IDataPointStyleOption option = pointView._getPlotDefinition()._plotConfigOption.altStyle != null ? pointView._getPlotDefinition()._plotConfigOption.altStyle : pointView._getPlotDefinition()._plotConfigOption.style;
            return option;
        }

        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            {
                _OptionUtility._applyStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().style);
                IDataPointStyleOption altChartStyle = this.getAltStyleOption(pointView);
                IDataPointStyleOption altStyle = pointView._getPlotDefinition()._plotConfigOption.altStyle;
                _OptionUtility._applyDataPointStyleOption(style, altChartStyle);
                // The fill check uses the raw altStyle, not the fallback. With altStyle null, the
                // main style's settings are applied and the fill is then set to none. An alt style
                // that sets fill or fill opacity skips this step.
                if (altStyle == null || (altStyle.fill == null && altStyle.fillOpacity == null))
                {
                    _StyleUtility._applyFill(style, _CssColor._none());
                }
                // The series style, internal style and internal series style are applied in that
                // order, after the alt-style layer and the fill step.
                _OptionUtility._applyDataPointStyleOption(style, pointView._getSeriesStyleOption());
                _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
                _OptionUtility._applyDataPointStyleOption(style, pointView._getInternalSeriesStyleOption());
            }
        }
    }
}
