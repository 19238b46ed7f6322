/*
 * Picks the color for one point of a Cartesian chart through a fallback chain: the point's legend
 * color comes first, then its series color, and the plot's palette default is used only when both
 * are null. _toPointView narrows a generic point view to the Cartesian type before _calculateColor
 * runs.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPointColorBuilder<TPointView> : _PointColorBuilder<TPointView> where TPointView : ICartesianPointView
    {
        #region override methods

        protected override TPointView _toPointView(IPointView pointView)
        {
            // Only Cartesian point views pass this guard; any other view raises a conversion error
            // instead of yielding a default.
            if (pointView is ICartesianPointView)
            {
                return (TPointView)pointView;
            }

            throw new RuntimeError(ErrorCode.ConversionError);
        }

        protected override IColor _calculateColor(TPointView pointView)
        {
            var seriesView = pointView._getCartesianSeriesView();

            //legend color
            var color = pointView._getLegendColor();
            if (color == null)
            {
                //series color
                color = seriesView._getSeriesColor();
            }

            // This is reached only when both the legend color and the series color were null, so
            // the palette default is the last fallback.
            if (color == null)
            {
                //check paletteColorProvider
                var plotView = pointView._getPlotView();
                var plotDefinition = plotView._getDefinition();
                var paletteColorProvider = plotDefinition._getPaletteColorProvider();
                color = paletteColorProvider._defaultColor();
            }

            return color;
        }
        #endregion

    }
}
