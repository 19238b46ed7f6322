/*
 * Base for policies that lay out a Cartesian point's background shape. Subclasses implement
 * _layoutBackground and can style the shape with _buildStyle, which starts from defaults, uses the
 * legend background color for fill and stroke, then applies the point's backgroundStyle option.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCartesianPointBackgroundLayoutPolicy
        : ICartesianPointBackgroundLayoutPolicy
    {
        public abstract IGraphicsShape _layoutBackground(ICartesianPointView pointView);

        protected IStyle _buildStyle(ICartesianPointView pointView)
        {
            var result = _StyleUtility._buildStyle();
            var color = pointView._getLegendBackgroundColor();
            if (color != null)
            {
                result.fill = color;
                result.stroke = color;
            }
            var dataPointStyleOption = pointView._getDataPointStyleOption();
            var styleOption = dataPointStyleOption?.backgroundStyle;
            if (styleOption != null)
            {
                // Applied last, so the option can override the legend color set above.
                _OptionUtility._applyStyleOption(result, styleOption);
            }
            return result;
        }
    }
}
