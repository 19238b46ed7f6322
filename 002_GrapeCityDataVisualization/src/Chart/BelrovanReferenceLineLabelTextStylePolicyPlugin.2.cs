/*
 * Gives a reference line's label the colour of the line's stroke, then lets the text style option
 * write over it. A CSS colour is used directly, and a linear or radial gradient contributes its
 * first colour stop. An empty gradient or any other stroke type leaves textFill unset. One
 * instance is both the policy and its builder, and queryInterface answers to three interface
 * names.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class BelrovanReferenceLineLabelTextStylePolicyPlugin : IReferenceLineLabelTextStylePolicy, IReferenceLineLabelTextStylePolicyBuilder
    {
        public IStyle _getTextStyle(Options.ITextStyleOption textStyleOption, IReferenceLineCartesianOverlayItemView referenceLineItem)
        {
            // All seven arguments are null, so the only value set here is the stroke-derived
            // textFill written below.
            var _textStyle = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            
            var strokeColor = referenceLineItem._getStyle().stroke;
            if(strokeColor is _CssColor cssColor)
            {
                _textStyle.textFill = cssColor.color;
            }
            else if(strokeColor is _LinearGradientColor linearGradientColor)
            {
                // This guard skips gradients with no stops; stops [red, blue] give a red label.
                if(linearGradientColor.colorStops.Count > 0)
                {
                    _textStyle.textFill = linearGradientColor.colorStops.@get(0).color;
                }
            }
            else if(strokeColor is _RadialGradientColor radialGradientColor)
            {
                if(radialGradientColor.colorStops.Count > 0)
                {
                    _textStyle.textFill = radialGradientColor.colorStops.@get(0).color;
                }
            }

            // This runs after the stroke-derived fill, so any textFill this option writes replaces
            // it.
            _OptionUtility._applyTextStyleOption(_textStyle, textStyleOption);

            return _textStyle;
        }

        public IReferenceLineLabelTextStylePolicy _buildReferenceLineLabelTextStylePolicy()
        {
            // The builder hands back the same object, so every built policy is this instance.
            return this;
        }

        public string name { get; private set; } = "";

        public string type { get; private set; } = "";

        public double priority { get; private set; }

        /// <summary>
        /// The default instance of <see cref="BelrovanReferenceLineLabelTextStylePolicyPlugin"/>
        /// </summary>
        public static readonly BelrovanReferenceLineLabelTextStylePolicyPlugin defaultPlugin = new BelrovanReferenceLineLabelTextStylePolicyPlugin();

        public IQueryInterface queryInterface(string name)
        {
            // Any other name returns null.
            if(name == "IReferenceLineLabelTextStylePolicy" || name == "IReferenceLineLabelTextStylePolicyBuilder" || name == "IPlugin")
            {
                return this;
            }

            return null;
        }
    }
}
