/*
 * Validates a font size string. Bare unit names pass as they are; otherwise a known unit suffix is
 * stripped and the remaining text must be a plain decimal number. The JSON schema description it
 * publishes only admits unsigned integer strings without units.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Diagnostics.CodeAnalysis;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FontSizeValidator : _BaseValidator<string>, IWithJsonSchemaDescription
    {
        public _FontSizeValidator(bool strictMode = true) : base(strictMode)
        {
        }

        public override string validate(string value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            // A unit name on its own, such as "px", is accepted before any suffix parsing.
            if ((value == "cm") ||
                (value == "mm") ||
                (value == "in") ||
                (value == "px") ||
                (value == "pt") ||
                (value == "pc") ||
                (value == "em"))
            {
                return value;
            }

            string target = value;
            int l = value.Length;
            // Suffixes are tried longest first: "1.5rem" strips "rem" to leave "1.5", "12px"
            // strips "px" to leave "12", and "50%" leaves "50". The length guards keep at least
            // one character before each suffix, so "%" alone is left as is.
            string unit3 = (l > 3) ? value.substring(l - 3) : "";
            string unit2 = (l > 2) ? value.substring(l - 2) : "";
            string unit = (l > 1) ? value.substring(l - 1) : "";
            if (unit3 == "rem")
            {
                target = value.substring(0, l - 3);
            }
            else
            {
                if ((unit2 == "ch") ||
                    (unit2 == "in") ||
                    (unit2 == "cm") ||
                    (unit2 == "mm") ||
                    (unit2 == "pt") ||
                    (unit2 == "pc") ||
                    (unit2 == "px") ||
                    (unit2 == "em") ||
                    (unit2 == "ex"))
                {
                    target = value.substring(0, l - 2);
                }
                else
                {
                    if (unit == "%")
                    {
                        target = value.substring(0, l - 1);
                    }
                }

            }

            // The pattern allows digits with at most one dot, so "12", ".5" and "3." match. "-1"
            // and "12 px" fail, because their target keeps a sign or a space, and are reported and
            // become null.
            if (new RegExp(@"^([0-9]{0,}\.?[0-9]{0,})$", "").test(target))
            {
                return value;
            }

            this._processError(value, propName, instance, ErrorCode.expectedAnInstanceOfOneOf);
            return null;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return new _JsonSchemaStringPatternDescription(@"^(0|[1-9][0-9]*)$");
        }
    }
}
