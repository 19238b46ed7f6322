/*
 * Extends point styling with series-level color and style taken from the view. The color chain
 * becomes palette default, series color, legend color, then legend lightness. The style layers
 * place the series style options between the plot configuration and the point's own internal
 * style. Views must implement `IWithSeriesStyle`, or the cast step throws `RuntimeError`.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointWithSeriesStyleBuilder<TPointView> : _PointStyleBuilder<TPointView>
      where TPointView : class, IPointView, IWithSeriesStyle
    {
        protected override TPointView _toPointView(IPointView pointView)
        {
            if (pointView is IWithSeriesStyle)
            {
                return (TPointView)pointView;
            }

            throw new RuntimeError(ErrorCode.UnknownError);
        }

        /// <summary>
        /// For example, with a series color set and no legend color, the point takes the series
        /// color and then any legend lightness. A legend color would instead replace the series
        /// color before lightness is applied.
        /// </summary>
        protected override IColor _buildPointColor(TPointView pointView)
        {
            var color = _getDefaultColor(pointView);
            color = _applySeriesColor(color, pointView);
            color = _applyLegendColor(color, pointView);
            return _applyLegendLightness(color, pointView);
        }

        protected IColor _applySeriesColor(IColor color, TPointView pointView)
        {
            var seriesColor = pointView._getSeriesColor();
            if (seriesColor == null)
                return color;

            return seriesColor;
        }

        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            _OptionUtility._applyStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().style);
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._plotConfigOption.style);
            // The public series option comes before the internal one, and both come before the
            // point's internal style, which stays the final layer.
            _OptionUtility._applyDataPointStyleOption(style, pointView._getSeriesStyleOption());
            _OptionUtility._applyDataPointStyleOption(style, pointView._getInternalSeriesStyleOption());
            _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
        }
    }
}
