/*
 * Checks a chart option value that should be a color string. It returns the converted color, or
 * null after reporting InvalidOption when the text is empty, unrecognized or, if configured, null.
 * It also describes the accepted forms as a JSON schema: an any-of list of hex, rgb and rgba
 * patterns, an enum of named colors, and a tint pattern.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Styling;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Utilities;
using GrapeCity.DataVisualization.Chart.Options;
namespace GrapeCity.DataVisualization.Chart {
    public class _StringColorValidator : _BaseValidator<string>, IWithJsonSchemaDescription {
        /// <summary>
        /// When true, an empty string counts as absent and yields null without reporting an error.
        /// </summary>
        private bool _emptyAsNull;
        /// <summary>
        /// When true, a null value is reported as InvalidOption; otherwise null passes without an
        /// error.
        /// </summary>
        private bool _nullAsError;
        public _StringColorValidator(bool strictMode, bool emptyAsNull = true, bool nullAsError = false) : base(strictMode)
        {
            _emptyAsNull = emptyAsNull;
            _nullAsError = nullAsError;
        }
        /// <summary>
        /// Every rejected, empty or null input yields null, so the return value alone does not tell
        /// a reported error from an absent value.
        /// </summary>
        public override string validate(string colorText, string propName, object instance) {
            if (colorText != null)
            {
                if (colorText.Length == 0)
                {
                    if (_emptyAsNull)
                    {
                        return null;
                    }
                    _processError(colorText, propName, instance, ErrorCode.InvalidOption);
                    return null;
                }
                // A null result from the converter means the text is not a recognized color, which
                // is then reported.
                var stringColor = _ColorOptionConverterUtility._toStringColorFromString(colorText);
                if (stringColor != null)
                {
                    return stringColor;
                }
                _processError(colorText, propName, instance, ErrorCode.InvalidOption);
                return null;
            }
            if (_nullAsError)
            {
                _processError(colorText, propName, instance, ErrorCode.InvalidOption);
            }
            return null;
        }
        public IJsonSchemaDescription _getJsonSchemaDescription() {
            var colorNames = new List<string>();
            List<IJsonSchemaDescription> @out = new List<IJsonSchemaDescription>();
            @out.Add(new _JsonSchemaStringPatternDescription("#[0-9A-Fa-f]{3}\\b"));
            @out.Add(new _JsonSchemaStringPatternDescription("#[0-9A-Fa-f]{6}\\b"));
            @out.Add(new _JsonSchemaStringPatternDescription("#[0-9A-Fa-f]{8}\\b"));
            // Each channel alternation accepts 0 to 255, and no spaces are allowed around the
            // commas, so rgb(255,0,0) matches while rgb(255, 0, 0) does not.
            @out.Add(new _JsonSchemaStringPatternDescription("rgb\\((0|25[0-5]|2[0-4]\\d|1\\d\\d|0?\\d?\\d),(0|25[0-5]|2[0-4]\\d|1\\d\\d|0?\\d?\\d),(0|25[0-5]|2[0-4]\\d|1\\d\\d|0?\\d?\\d)\\)"));
            @out.Add(new _JsonSchemaStringPatternDescription("rgba\\((0|25[0-5]|2[0-4]\\d|1\\d\\d|0?\\d?\\d),(0|25[0-5]|2[0-4]\\d|1\\d\\d|0?\\d?\\d),(0|25[0-5]|2[0-4]\\d|1\\d\\d|0?\\d?\\d),((0?(\\.\\d+)?)|(1(\\.0+)?)|(0(\\.0+)?))\\)"));
            colorNames = _NamedNativeColor._namedNativeColor._getColorNames();
            // The three inserts put these entries ahead of the native names in this order; for
            // native names [red, blue] the enum becomes transparent, Highlight, HighlightText,
            // red, blue.
            colorNames.Insert(0, "transparent");
            colorNames.Insert(1, "Highlight");
            colorNames.Insert(2, "HighlightText");
            @out.Add(new _JsonSchemaStringEnumDescription(colorNames));
            @out.Add(new _JsonSchemaStringPatternDescription("^tint[(](.*?),(0(.[0-9]+)?|1)[)]$"));
            return new _JsonSchemaAnyOfDescription(@out);
        }
    }
}
