/*
 * Builds the style of a stock point by layering options over a fixed default. The layers are, in
 * order, the dv-config style, the plot's data point style, the series style, the internal style
 * and the internal series style.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockPointWithAltStyleBuilder<TPointView> : _PointWithAltSeriesStyleBuilder<TPointView>
        where TPointView : class, IStockPointView, IWithAltStyleOption, IWithSeriesStyle
    {

        protected override IStyle _buildDefaultStyle()
        {
            return _StyleUtility._buildStyle(null, null, null, "#000000", 1, null, null);
        }

        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            {
                _OptionUtility._applyStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().style);
                IDataPointStyleOption chartStyle = pointView._getPlotDefinition()._plotConfigOption.style;
                _OptionUtility._applyDataPointStyleOption(style, chartStyle);
                IStyleOption altStyle = chartStyle?.altStyle;
                // If the plot style has no alt style, or its alt style sets neither fill nor fill
                // opacity, the fill is set to none. This happens after the plot layer and before
                // the series-level layers. For example, a style whose altStyle is null gets a none
                // fill at this step.
                if (altStyle == null || (altStyle.fill == null && altStyle.fillOpacity == null))
                {
                    _StyleUtility._applyFill(style, _CssColor._none());
                }
                _OptionUtility._applyDataPointStyleOption(style, pointView._getSeriesStyleOption());
                _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
                _OptionUtility._applyDataPointStyleOption(style, pointView._getInternalSeriesStyleOption());
            }
        }
    }
}
