/*
 * Normalizes a font weight string. A numeric weight that maps onto a FontWeight member comes back
 * as that member's string, and other numbers from 1 to 15 are kept. Non-numeric text is kept only
 * when it names a FontWeight member. The JSON schema description it publishes lists only normal
 * and bold.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Diagnostics.CodeAnalysis;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FontWeightValidator : _BaseValidator<string>, IWithJsonSchemaDescription
    {
        public _FontWeightValidator(bool strictMode) : base(strictMode)
        {
        }

        public override string validate(string value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            bool isErrorOfNumberKeyword = false;
            // Everything from the first "number" onward is cut off, so "700number" becomes "700".
            // The flag makes any later error report the parsed number rather than the text.
            var numberKeywordRegArray = value.match(new RegExp("number", ""));
            if (numberKeywordRegArray != null)
            {
                value = value.substring(0, numberKeywordRegArray.index);
                isErrorOfNumberKeyword = true;
            }

            double weightValue = Functions.parseFloat(value);
            if (Functions.isNaN(weightValue) == false)
            {
                var weightEnumValue = _EnumExtension._toEnumValueOrNull(weightValue, typeof(FontWeight));
                if (weightEnumValue != null)
                {
                    return _EnumExtension._toEnumStringFromEnumValue(weightEnumValue.Value, typeof(FontWeight));
                }

                // A number that is not a FontWeight member survives only within 1 to 15 and is
                // returned as the possibly truncated string. For example, 20 falls through to the
                // error.
                if (1 <= weightValue && weightValue <= 15)
                {
                    return value;
                }
            }
            else
            {
                var enumValue = _EnumExtension._toEnumValueOrNull(value, typeof(FontWeight));
                if (enumValue != null)
                {
                    return value;
                }
            }


            if (isErrorOfNumberKeyword)
            {
                this._processError(weightValue, propName, instance, ErrorCode.expectedAnInstanceOfOneOf);
            }
            else
            {
                this._processError(value, propName, instance, ErrorCode.expectedAnInstanceOfOneOf);
            }

            return null;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return new _JsonSchemaStringPatternDescription(@"^(normal|bold)$");
        }
    }
}
