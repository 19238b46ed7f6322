/*
 * Base builder for point styles that depend on series settings. It narrows views to
 * IWithSeriesStyle, works out a point's color from the legend result or the series color, and
 * picks which data-point style option to apply according to the view's option priority. The
 * alternate, symbol and text builders derive from it and add their own options on top.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointWithSeriesStyleBuilder<TPointView> : _PointStyleBuilder<TPointView> where TPointView : class, IPointView, IWithSeriesStyle
    {
        /// <summary>
        /// Only IWithSeriesStyle is checked before the cast. Any other view raises RuntimeError
        /// with WrongFormatForPointView.
        /// </summary>
        protected override TPointView _toPointView(IPointView pointView)
        {
            if (pointView is IWithSeriesStyle)
                return (TPointView)pointView;

            throw new RuntimeError(ErrorCode.WrongFormatForPointView);
        }

        /// <summary>
        /// The color starts from the default color. A ColorBar legend replaces it with the legend
        /// color. A Lightness legend returns the lightness-adjusted color at once. Any other case,
        /// including a null LegendResult (whose type is then null), falls to the series color. The
        /// cases compare strings made with nameof, so type must exactly match the enum member
        /// names.
        /// </summary>
        protected override IColor _buildPointColor(TPointView pointView)
        {
            var color = _getDefaultColor(pointView);
            switch (pointView._getPointElement().LegendResult?.type)
            {
                case nameof(PlotPositionLegendMode.ColorBar):
                    color = _applyLegendColor(color, pointView);
                    break;
                case nameof(PlotPositionLegendMode.Lightness):
                    return _applyLegendLightness(color, pointView);
                default:
                    color = _applySeriesColor(color, pointView);
                    break;
            }
            return color;
        }

        /// <summary>
        /// A null series color keeps the incoming color; a non-null series color replaces it.
        /// </summary>
        protected IColor _applySeriesColor(IColor color, TPointView pointView)
        {
            var seriesColor = pointView._getSeriesColor();
            return seriesColor == null ? color : seriesColor;
        }

        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            // The config-level style is applied for every priority. After it, at most one
            // priority-specific option follows: SeriesGroup and any priority not listed add
            // nothing further.
            _OptionUtility._applyStyleOption(style, pointView._getPlotDefinition()._getDvConfigOption().style);
            switch (pointView._getOptionPriority())
            {
                case OptionPriority.SeriesGroup:
                    break;
                case OptionPriority.Series:
                    _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotDefinition()._plotConfigOption.style);
                    break;
                case OptionPriority.PointGroup:
                    _OptionUtility._applyDataPointStyleOption(style, pointView._getSeriesStyleOption());
                    break;
                case OptionPriority.Point:
                    _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
                    break;
                case OptionPriority.PointGroupSeries:
                    _OptionUtility._applyDataPointStyleOption(style, pointView._getInternalSeriesStyleOption());
                    break;
            }
        }
    }
}
