// Copies kept out of the build, moved unchanged from _BaseStockPointView.2.cs: the built copies stand in other files.
#nullable disable
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Style builder for stock points that also carry an alternate style option and a series style.
    /// </summary>
    public class _StockPointWithAltStyleBuilder<TPointView> : _PointWithAltSeriesStyleBuilder<TPointView> where TPointView : class, IStockPointView, IWithAltStyleOption, IWithSeriesStyle
    {
        protected override IStyle _buildDefaultStyle()
        {
            // Base style for stock points, built from fixed arguments that include "#000000" and
            // 1. _applyDataPointStyle layers options over it.
            return _StyleUtility._buildStyle(null, null, null, "#000000", 1, null, null);
        }

        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            // Options are applied in order, and each later one overrides what it sets: the
            // chart-wide style, the plot's data point style, the fill rule below, the series
            // style, the internal series style and finally the point's own internal style.
            _OptionUtility._applyStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().style);
            var seriesConfigOption = pointView._getPlotDefinition()._plotConfigOption;
            var dataPointStyleOption = seriesConfigOption.style;
            var altStyle = (dataPointStyleOption != null) ? dataPointStyleOption.altStyle : null;
            if (dataPointStyleOption != null) _OptionUtility._applyDataPointStyleOption(style, dataPointStyleOption);
            // When the alternate style sets a fill or fill opacity, the fill is left as it is.
            // Otherwise the fill is set to none, which clears any fill from the plot style, though
            // the series options applied next can set it again.
            if (altStyle != null && (altStyle.fill != null || altStyle.fillOpacity != null))
            {
            }
            else
            {
                _StyleUtility._applyFill(style, _CssColor._none());
            }
            _OptionUtility._applyDataPointStyleOption(style, pointView._getSeriesStyleOption());
            _OptionUtility._applyDataPointStyleOption(style, pointView._getInternalSeriesStyleOption());
            _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
        }
    }
}
