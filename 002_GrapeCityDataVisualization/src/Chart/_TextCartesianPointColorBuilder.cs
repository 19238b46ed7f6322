/*
 * Colours text cartesian points, after checking that each incoming point view is a text point
 * view. The legend colour comes first, then the owning series colour, then the default CSS style
 * colour.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCartesianPointColorBuilder<TPointView> :
        _CartesianPointColorBuilder<TPointView>
        where TPointView : ITextCartesianPointView
    {
        protected override TPointView _toPointView(IPointView pointView)
        {
            // Any point view that is not a text cartesian point view stops here with an argument
            // error.
            if (!(pointView is ITextCartesianPointView))
            {
                throw new RuntimeError(ErrorCode._ArgumentError, Array.Empty<object>());
            }

            return (TPointView)pointView;
        }

        protected override IColor _calculateColor(TPointView pointView)
        {
            var color = pointView._getLegendColor();
            if (null == color)
            {
                color = pointView._getCartesianSeriesView()._getSeriesColor();
            }
            if (null == color)
            {
                color = _CssColor._defaultStyleColor();
            }
            return color;
        }
    }
}
