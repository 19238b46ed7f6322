/*
 * Builds label text styles for reference lines by creating a new style and applying the text style
 * option to it.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultReferenceLineLabelTextStylePolicy : IReferenceLineLabelTextStylePolicy
    {
        /// <summary>
        /// One shared instance serves as the default policy.
        /// </summary>
        public static readonly _DefaultReferenceLineLabelTextStylePolicy _defaultReferenceLineLabelTextStylePolicy = new _DefaultReferenceLineLabelTextStylePolicy();

        /// <summary>
        /// The reference line item is ignored, so the style depends only on the text style option.
        /// </summary>
        public IStyle _getTextStyle(ITextStyleOption textStyleOption, IReferenceLineCartesianOverlayItemView referenceLineItem)
        {
            var textStyle = _StyleUtility._buildStyle();
            _OptionUtility._applyTextStyleOption(textStyle, textStyleOption);
            return textStyle;
        }
    }
}
