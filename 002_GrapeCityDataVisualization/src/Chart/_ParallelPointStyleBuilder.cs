/*
 * Builds a parallel point's style by applying option layers in order, from the broadest to the
 * most specific, so later layers override earlier ones. Views that are not parallel point views
 * are rejected with ParallelSeriesExpectedError.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelPointStyleBuilder<TPointView> : _PointStyleBuilder<TPointView> where TPointView : class, IParallelPointView
    {
        protected override TPointView _toPointView(IPointView pointView)
        {
            if (pointView is IParallelPointView)
            {
                return (TPointView)pointView;
            }
            throw new RuntimeError(ErrorCode.ParallelSeriesExpectedError);
        }
        /// <summary>
        /// The layers run in this order: the plot design style, the plot's style option, the series
        /// style options, the series' internal style, and finally the point's own internal style.
        /// The point's own settings therefore take precedence over all others.
        /// </summary>
        protected override void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            _OptionUtility._applyStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().style);//Plot design
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotView()._getDefinition()._plotConfigOption.style);
            _OptionUtility._applyDataPointStyleOption(style, pointView._getParallelSeriesView()._getSeriesStyleFromSeriesStyleOptions());
            _OptionUtility._applyDataPointStyleOption(style, pointView._getParallelSeriesView()._internalStyle());
            _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
        }
        /// <summary>
        /// Symbol styling uses the same order but without the design layer, starting from the
        /// plot's style option.
        /// </summary>
        protected override void _applyDataPointSymbolStyle(IStyle style, TPointView pointView)
        {
            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._getPlotView()._getDefinition()._plotConfigOption.style);//Plot design
            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._getParallelSeriesView()._getSeriesStyleFromSeriesStyleOptions());
            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._getParallelSeriesView()._internalStyle());
            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._internalStyle());
        }
    }
}
