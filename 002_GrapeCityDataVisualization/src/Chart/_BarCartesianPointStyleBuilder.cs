/*
 * Casts point views to bar cartesian views and picks each bar's style option from its plot
 * configuration.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarCartesianPointStyleBuilder<TPointView> : _PointWithSeriesStyleBuilder<TPointView> where TPointView : class, IBarCartesianPointView, IWithSeriesStyle
    {
        protected override TPointView _toPointView(IPointView pointView)
        {
            if (pointView is IBarCartesianPointView)
            {
                return (TPointView)pointView;
            }
            // Views lacking IBarCartesianPointView get this error, never a null result.
            throw new RuntimeError(ErrorCode.ExpectIBarCartesianPointView);
        }

        protected IDataPointStyleOption _barDataPointStyle(TPointView pointView)
        {
            // An alternate point falls back to the regular style when altStyle is null.
            if (pointView._getPlotDefinition()._plotConfigOption.altStyle != null && pointView._isAlternate())
            {
                return pointView._getPlotDefinition()._plotConfigOption.altStyle;
            }
            return pointView._getPlotDefinition()._plotConfigOption.style;
        }
    }
}
