/*
 * Builds the text style for a trendline's expression. The plugin is both the policy builder and
 * the policy, so _buildTrendlineExpressionTextStylePolicy hands back this same object.
 * _getTextStyle starts from an italic base style and colours the text with the trendline's stroke.
 * It then applies the caller's text style option. queryInterface returns the plugin for three
 * accepted names and null for anything else.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.CoordinateSystem.Model.Cartesian.Overlay.Trendline.Function;
using GrapeCity.DataVisualization.Chart.CoordinateSystem.View;

namespace GrapeCity.DataVisualization.Chart
{
    public class BelrovanTrendlineExpressionTextStylePolicyPlugin : ITrendlineExpressionTextStylePolicy, ITrendlineExpressionTextStylePolicyBuilder, IQueryInterface, IPlugin
    {
        public static readonly BelrovanTrendlineExpressionTextStylePolicyPlugin defaultPlugin = new BelrovanTrendlineExpressionTextStylePolicyPlugin();
        public BelrovanTrendlineExpressionTextStylePolicyPlugin()
        {
            name = dq.j("", 62524);
            type = dq.j("", 59401);
            priority = 0;
        }
        public IStyle _getTextStyle(ITextStyleOption textStyleOption, IFunctionalTrendlineCartesianOverlayItemView trendlineItem)
        {
            IStyle style = _StyleUtility._buildTextStyle(dq.j("", 57786), FontStyle.Italic, dq.j("", 62158), dq.j("", 63666));
            // The expression text takes the trendline's own stroke colour, so it matches the line
            // it describes.
            IColor fill = trendlineItem._getStyle().stroke;
            _StyleUtility._applyTextFill(style, fill);
            // This runs after the base style and the stroke fill, so any property the option sets
            // is written over those defaults.
            _OptionUtility._applyTextStyleOption(style, textStyleOption);
            return style;
        }

        public ITrendlineExpressionTextStylePolicy _buildTrendlineExpressionTextStylePolicy()
        {
            return this;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == dq.j("", 60094) || name == dq.j("", 57666) || name == dq.j("", 58648))
                return this;
            return null;
        }
    }
}
