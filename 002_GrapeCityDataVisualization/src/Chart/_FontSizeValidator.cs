/*
 * Accepts a font size string that is either one of the seven absolute size keywords or a
 * non-negative decimal number with an optional unit suffix. The suffix is recognised by looking at
 * the last two, one or three characters and cutting it off. What remains must match a
 * digits-with-optional-fraction pattern. The original string, suffix included, is what gets
 * returned. Anything else is reported with OptionSection_03 and cleared.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    public class _FontSizeValidator : _BaseValidator<string>, IWithJsonSchemaDescription
    {
        public _FontSizeValidator(bool strictMode = true)
            : base(strictMode)
        {
        }

        public override string validate(string value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            if (value == "xx-small" || value == "x-small" || value == "small" || value == "medium" ||
                value == "large" || value == "x-large" || value == "xx-large")
            {
                return value;
            }

            string str = value;
            int strLen = value.Length;
            // Each suffix is read only when the string is longer than it, so a bare "px" is not
            // treated as a two-letter suffix; only its trailing x is cut, and the leftover "p"
            // fails the numeric test.
            string strLast2 = (strLen > 2 ? value.substring(strLen - 2) : "");
            string strLast = (strLen > 1 ? value.substring(strLen - 1) : "");
            string strLast3 = (strLen > 3 ? value.substring(strLen - 3) : "");
            // For example, "12.5px" is cut to "12.5" and "150%" to "150", and both match the
            // pattern.
            if (strLast2 == "px")
            {
                str = value.substring(0, strLen - 2);
            }
            else
            {
                if (strLast == "m" || strLast == "%" || strLast == "q" ||
                     strLast == "o" || strLast == "t" || strLast == "r" || strLast == "p" ||
                     strLast == "x" || strLast == "h")
                {
                    str = value.substring(0, strLen - 1);
                }
                else
                {
                    if (strLast3 == "pct" || strLast3 == "l")
                    {
                        str = value.substring(0, strLen - 3);
                    }
                }
            }

            if ((new RegExp(@"^[0-9]+(\.[0-9]+)?$")).test(str))
            {
                return value;
            }

            this._processError(value, propName, instance, ErrorCode.OptionSection_03);

            return null;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            // Describes the accepted shape to JSON schema consumers as one anchored pattern of
            // number-plus-unit or keyword.
            return new _JsonSchemaStringPatternDescription("^(\\d+(\\.\\d+)?(px|em|cm|ex|h|l|m|pct|pt|q|r|c|ch|x|ic|lh|rem|rlh|vh|vi|vw|vb|vmin|vmax|Q|cm|in|pc|pt|Hz)?|larger|smaller|x{1,2}\\-(small|large)|small|medium|large|-)$");
        }
    }
}
