/*
 * Supplies the fallback text style for trendline expressions: black italic 12px text in Segoe UI,
 * Arial or sans-serif, with the caller's text style option laid over it.
 */
using System.Runtime;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class DefaultTrendlineExpressionTextStylePolicy : ITrendlineExpressionTextStylePolicy
    {
        public static readonly DefaultTrendlineExpressionTextStylePolicy _defaultTrendlineExpressionTextStylePolicy = new DefaultTrendlineExpressionTextStylePolicy();

        public IStyle _getTextStyle(ITextStyleOption textStyleOption, IFunctionalTrendlineCartesianOverlayItemView trendlineItem)
        {
            var style = _StyleUtility._buildStyle();
            style.fontFamily = "Segoe UI, Arial, sans-serif";
            style.textFill = "#000000";
            style.fontStyle = FontStyle.Italic;
            style.fontSize = "12px";

            // Applied last so that values from textStyleOption are laid over the defaults set
            // above.
            _OptionUtility._applyTextStyleOption(style, textStyleOption);
            return style;
        }
    }
}
