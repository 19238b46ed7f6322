/*
 * Gives the default text style for trendline equations, Tahoma italic 14px blue. The given text
 * style option is then applied on top of it. One shared instance is exposed for reuse.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultTrendlineExpressionTextStylePolicy : ITrendlineExpressionTextStylePolicy
    {
        public IStyle _getTextStyle(ITextStyleOption textStyleOption, IFunctionalTrendlineCartesianOverlayItemView trendlineItem)
        {
            IStyle style = _StyleUtility._buildTextStyle("Tahoma", FontStyle.Italic, "14px", "blue");
            _OptionUtility._applyTextStyleOption(style, textStyleOption);
            return style;
        }

        public static readonly _DefaultTrendlineExpressionTextStylePolicy _defaultTrendlineExpressionTextStylePolicy = new _DefaultTrendlineExpressionTextStylePolicy();
    }
}
