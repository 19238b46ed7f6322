/*
 * Styles reference line labels for the BelrovanChart plugin. The same object is both the policy
 * and its builder, so building returns the instance itself. Queries for either interface or for
 * the class name also return it.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class BelrovanReferenceLineLabelTextStylePolicyPlugin : IReferenceLineLabelTextStylePolicy, IReferenceLineLabelTextStylePolicyBuilder
    {
        public BelrovanReferenceLineLabelTextStylePolicyPlugin()
        {
            this.name = "BelrovanChart";
            this.type = "ReferenceLine";
            this.priority = 0;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == nameof(BelrovanReferenceLineLabelTextStylePolicyPlugin) || name == nameof(IReferenceLineLabelTextStylePolicyBuilder) ||
                name == nameof(IReferenceLineLabelTextStylePolicy))
            {
                return this;
            }

            return null;
        }

        public IStyle _getTextStyle(ITextStyleOption textStyleOption, IReferenceLineCartesianOverlayItemView referenceLineItem)
        {
            // Each call starts from a new style and takes the text fill from the reference line's
            // stroke. The text style option is applied second, so anything that option sets takes
            // precedence over the stroke colour.
            var style = _StyleUtility._buildStyle();
            var stroke = referenceLineItem._getStyle().stroke;
            _StyleUtility._applyTextFill(style, stroke);
            _OptionUtility._applyTextStyleOption(style, textStyleOption);
            return style;
        }

        public IReferenceLineLabelTextStylePolicy _buildReferenceLineLabelTextStylePolicy()
        {
            return this;
        }

        public static readonly BelrovanReferenceLineLabelTextStylePolicyPlugin defaultPlugin = new BelrovanReferenceLineLabelTextStylePolicyPlugin();
    }
}
