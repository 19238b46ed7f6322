/*
 * Accepts a stroke-dasharray string only when every space- or comma-separated token is a decimal
 * number, optionally preceded by a plus sign and optionally ending in px, em or %. A valid string
 * is returned as given, null stays null, and an invalid string is reported with InvalidArg and
 * replaced by null. _getJsonSchemaDescription supplies a regex pattern for the JSON schema
 * description, and that pattern also asks for at least two values.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [ChartAPI(APIScope.Internal, since: "0.3.0")]
    public class _StrokeDasharrayValidator : _BaseValidator<string>, IWithJsonSchemaDescription
    {
        public _StrokeDasharrayValidator(bool strictMode = true) : base(strictMode)
        {
        }

        /// Same as SVG presentation Attribute's `stroke-dasharray`.
        /// This is a string of space- and/or comma-separated lengths and percentages that specify a repeating pattern of dashes and gaps used to paint the outline of the shape.
        /// https://svgwg.org/svg2-draft/painting.html#StrokeDashing .
        public override string validate(string value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            // This check accepts a single value as well, because it only tests tokens one by one.
            if (_checkStrokeDasharray(value))
            {
                return value;
            }

            _processError(value, propName, instance, ErrorCode.InvalidArg);
            return null;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return new _JsonSchemaStringPatternDescription(@"^\s*(\s*[+]?(([0-9]+(\.[0-9]*)?)|(\.[0-9]+))(px|em|%)?\s*[,]?){2,}\s*$");
        }

        bool _checkStrokeDasharray(string dasharray)
        {
            // The split is on runs of whitespace or on a comma with optional spaces around it, so
            // "5, 10" and "5 10" both give the tokens 5 and 10.
            foreach (string part in dasharray.split(new RegExp(@"\s+|\s*,\s*", "")))
            {
                // Empty tokens, such as those from leading or trailing spaces, are ignored, so a
                // string of only spaces passes.
                if (part.Length == 0)
                {
                    continue;
                }

                var number = part;
                if (number.charAt(0) == "+")
                {
                    number = number.slice(1);
                }

                if (number.charAt(0) == "+")
                {
                    number = number.slice(1);
                }

                // A token must start with digits: "2.5px" and "3." pass, while ".5", "-1" and
                // "2pt" fail, and one failing token rejects the whole string.
                if (!new RegExp(@"^[0-9]+(\.[0-9]*)?(px|em|%)?$", "").test(number))
                {
                    return false;
                }

            }

            return true;
        }

    }
}
