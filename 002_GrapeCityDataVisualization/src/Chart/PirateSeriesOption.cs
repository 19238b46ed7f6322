/*
 * Supplies the default text style for reference line labels by building a style with null for
 * every argument, applying the given text style option to it and returning that style.
 */
using dt = dq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart {
public class DefaultReferenceLineLabelTextStylePolicy : IReferenceLineLabelTextStylePolicy {
    /// <summary>
    /// One shared instance is enough because the class holds no fields, so every caller can use it.
    /// </summary>
    public static readonly DefaultReferenceLineLabelTextStylePolicy _defaultReferenceLineLabelTextStylePolicy = new DefaultReferenceLineLabelTextStylePolicy();

    public IStyle _getTextStyle(GrapeCity.DataVisualization.Options.ITextStyleOption textStyleOption, IReferenceLineCartesianOverlayItemView referenceLineItem) {
        var referenceLineStyle = _StyleUtility._buildStyle(null, null, null, null, null, null, null);

        // The return value is ignored, so the option can only take effect through changes made to
        // referenceLineStyle, which is what gets returned.
        _OptionUtility._applyTextStyleOption(referenceLineStyle, textStyleOption);

        return referenceLineStyle;
    }
}
}
