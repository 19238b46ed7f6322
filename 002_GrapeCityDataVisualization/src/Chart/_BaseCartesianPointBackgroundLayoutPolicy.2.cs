/*
 * Shared base for point background layout policies: each subclass computes the background shape
 * for one cartesian point, and _buildStyle gives them all the same way of styling that shape.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCartesianPointBackgroundLayoutPolicy : ICartesianPointBackgroundLayoutPolicy
    {
        public abstract IGraphicsShape _layoutBackground(ICartesianPointView pointView);

        protected IStyle _buildStyle(ICartesianPointView pointView)
        {
            IColor fillColor = pointView._getLegendBackgroundColor();
            IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            // The legend background color first sets both fill and stroke; the data point's
            // backgroundStyle option is applied afterward, so any property it sets overrides that
            // color.
            if (fillColor != null)
            {
                style.fill = fillColor;
                style.stroke = fillColor;
            }

            IDataPointStyleOption dataPointStyleOption = pointView._getDataPointStyleOption();
            IStyleOption backgroundStyle = dataPointStyleOption == null ? null : dataPointStyleOption.backgroundStyle;
            if (backgroundStyle != null)
            {
                _OptionUtility._applyStyleOption(style, backgroundStyle);
            }

            return style;
        }
    }
}
