/*
 * Builds the text style for trendline expression labels and registers itself as the plugin that
 * supplies that style. `_getTextStyle` starts from a base style, sets default fill, font family, a
 * 20px size and italic, then takes the fill from the trendline's own stroke colour when it can,
 * and applies the caller's text style option last, after all defaults. The builder method returns
 * the plugin itself as the policy, and `queryInterface` answers for the plugin's name and type
 * strings.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class BelrovanTrendlineExpressionTextStylePolicyPlugin : ITrendlineExpressionTextStylePolicy, ITrendlineExpressionTextStylePolicyBuilder, IQueryInterface, IPlugin
    {
        private string _name;

        private string _type;

        private double _priority;

        public BelrovanTrendlineExpressionTextStylePolicyPlugin()
        {
            _name = "expressionTextStyle";
            _type = "trendlineExpression";
            _priority = 100;
        }

        /// <summary>
        /// Shared instance, so callers need not construct their own plugin.
        /// </summary>
        public static readonly BelrovanTrendlineExpressionTextStylePolicyPlugin defaultPlugin = new BelrovanTrendlineExpressionTextStylePolicyPlugin();
        
        public IStyle _getTextStyle(ITextStyleOption textStyleOption, IFunctionalTrendlineCartesianOverlayItemView trendlineItem)
        {
            IStyle textStyle = null;
            IColor stroke = null;
            double? fontSize = null;
            double? lineHeight = null;
            double? fontWeight = null;

            // Font size, line height and weight are all still null here, so the base style starts
            // without them; the size is set explicitly a few lines below.
            textStyle = _StyleUtility._buildStyle(
                fontSize,
                null,
                lineHeight,
                null,
                fontWeight,
                null,
                null
            );

            textStyle.textFill = "#333333";

            textStyle.fontFamily = "Lucida Sans Unicode";

            // The trendline's stroke decides the label colour, so the expression text matches the
            // line it describes.
            stroke = trendlineItem._getStyle().stroke;
            

            textStyle.fontSize = "20px";

            // A solid colour is used as is; for a linear or radial gradient only the first colour
            // stop is used, and only when at least one stop exists. Any other stroke kind, or a
            // null stroke, keeps the default fill. Example: a linear gradient with stops red then
            // blue gives red text.
            if (stroke is _CssColor)
            {
                textStyle.textFill = (stroke as _CssColor).color;
            }
            else if (stroke is _LinearGradientColor)
            {
                if ((stroke as _LinearGradientColor).colorStops.Count > 0)
                {
                    textStyle.textFill = (stroke as _LinearGradientColor).colorStops.get(0).color;
                }
            }
            else if (stroke is _RadialGradientColor)
            {
                if ((stroke as _RadialGradientColor).colorStops.Count > 0)
                {
                    textStyle.textFill = (stroke as _RadialGradientColor).colorStops.get(0).color;
                }
            }

            textStyle.fontStyle = FontStyle.Italic;

            // The caller's option is applied after every default above has been set.
            _OptionUtility._applyTextStyleOption(textStyle, textStyleOption);

            return textStyle;
        }

        /// <summary>
        /// The plugin is itself the policy, so building needs no new object.
        /// </summary>
        public ITrendlineExpressionTextStylePolicy _buildTrendlineExpressionTextStylePolicy()
        {
            return this;
        }

        public string name
        {
            get
            {
                return this._name;
            }
            private set
            {
                this._name = value;
            }
        }

        public string type
        {
            get
            {
                return this._type;
            }
            private set
            {
                this._type = value;
            }
        }

        public double priority
        {
            get
            {
                return this._priority;
            }
            private set
            {
                this._priority = value;
            }
        }

        /// <summary>
        /// Returns this plugin when asked by its name or its type string, and null for anything
        /// else.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "expressionTextStyle" || name == "trendlineExpression" || name == "expressionTextStyle")
            {
                return this;
            }

            return null;
        }
    }
}
