/*
 * Supplies the style for a trendline's expression label: 10pt italic light gray on a transparent
 * background, overridden by any values set in the given text style option. A single instance is
 * shared through a static field.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultTrendlineExpressionTextStylePolicy : ITrendlineExpressionTextStylePolicy
    {
        public IStyle _getTextStyle(ITextStyleOption textStyleOption, IFunctionalTrendlineCartesianOverlayItemView trendlineItem)
        {
            var result = _StyleUtility._buildTextStyle("10pt", FontStyle.italic, "lightGray", "transparent");
            _OptionUtility._applyTextStyleOption(result, textStyleOption);
            return result;
        }

        public static readonly _DefaultTrendlineExpressionTextStylePolicy _defaultTrendlineExpressionTextStylePolicy = new _DefaultTrendlineExpressionTextStylePolicy();
    }
}
