/*
 * Normalises a font weight string. The first run of lowercase letters or percent signs marks a
 * unit, and the string is cut where that run starts. A numeric remainder that maps to a FontWeight
 * enum value comes back as that value's enum string; otherwise it passes only inside the 1 to 15
 * range. Text that is not a number passes only when it names a FontWeight value. Failures are
 * reported with OptionSection_03 and yield null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using static GrapeCity.DataVisualization.TypeScript.Functions;

    public class _FontWeightValidator : _BaseValidator<string>, IWithJsonSchemaDescription
    {
        /// <summary>
        /// Inclusive bounds for numeric weights that match no FontWeight enum value.
        /// </summary>
        private readonly double _MIN_FONT_WEIGHT = 1;
        private readonly double _MAX_FONT_WEIGHT = 15;

        public _FontWeightValidator(bool strictMode)
            : base(strictMode)
        {
        }

        public override string validate(string value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            bool isNumWithUnit = false;
            // For "5px" the match index is 1, so the value becomes "5"; the unit is dropped from
            // whatever string is returned later, not only from the parse.
            RegExpArray regResult = value.match(new RegExp("[a-z%]+"));
            if (regResult != null)
            {
                value = value.substring(0, regResult.index);
                isNumWithUnit = true;
            }

            double num = parseFloat(value);
            if (!isNaN(num))
            {
                int? numToEnumValue = _EnumExtension._toEnumValueOrNull(num, typeof(FontWeight));
                if (numToEnumValue != null)
                {
                    return _EnumExtension._toEnumStringFromEnumValue(numToEnumValue.Value, (typeof(FontWeight)));
                }

                if ((_MIN_FONT_WEIGHT <= num && num <= _MAX_FONT_WEIGHT))
                {
                    return value;
                }
            }
            else
            {
                int? strToEnumValue = _EnumExtension._toEnumValueOrNull(value, typeof(FontWeight));
                if (strToEnumValue != null)
                {
                    return value;
                }
            }

            // When a unit was present, the error reports the parsed number rather than the cut
            // string.
            if (isNumWithUnit)
            {
                this._processError(num, propName, instance, ErrorCode.OptionSection_03);
            }
            else
            {
                this._processError(value, propName, instance, ErrorCode.OptionSection_03);
            }
            return null;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return new _JsonSchemaStringPatternDescription(@"^(\d+)$|^(100|200|300|400|500|600|700|800|900)$|^(normal|bold)$");
        }
    }
}
