/*
 * Reads a margin string into a margin option with top, right, bottom and left values. The text is
 * split on semicolons and at most four parts are kept. Each part is trimmed, has a px suffix
 * removed when px is accepted, and is tested against a pattern. The resulting numbers are spread
 * over the four sides the way CSS shorthand does. _createJsonSchemaDescription reports a pattern
 * that depends on whether px is accepted.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringMarginOptionConverter :
        _BaseJsonStringPatternConverter<IMarginOption>
    {
        /// <summary>
        /// Set at construction, this flag controls both the px removal in _fromJson and which
        /// schema pattern is reported.
        /// </summary>
        private readonly bool _accepctPX;

        public _JsonStringMarginOptionConverter(bool strictMode, bool accepctPX = true)
            : base(strictMode, null, true)
        {
            _accepctPX = accepctPX;
        }

        public override IMarginOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var text = _JsonElementExtension._getString(json);
            // An empty string gives no option. Any other text splits into at least one part, so
            // values ends up with one to four entries.
            if (text.Length == 0)
            {
                return null;
            }

            var parts = text.split(";");
            if (parts.Count > 4)
            {
                // splice(4) drops every part after the fourth, so extra values are ignored rather
                // than rejected.
                parts.splice(4);
            }

            var values = new List<double>();
            foreach (var part in parts)
            {
                var s = part.trim();
                if (_accepctPX && s.lastIndexOf("px") >= 0)
                {
                    // Assumes px ends the part, so the last two characters are cut off.
                    s = s.substring(0, s.Length - 2);
                }

                var regex = new RegExp("^\u0023?[0-9a-fA-F]+\u0024", "");
                if (regex.test(s))
                {
                    values.push(Functions.parseFloat(s));
                    continue;
                }

                // A part that fails the test contributes 0 instead of being skipped, which keeps
                // the number of values equal to the number of parts.
                values.push(0);
            }

            var result = new _MarginOption(null, context._strictMode);
            result._setOption(json);
            // Four values follow top, right, bottom, left order; for example 1;2;3;4 gives top 1,
            // right 2, bottom 3 and left 4.
            if (values.Count == 4)
            {
                result.top = values.get(0);
                result.left = values.get(3);
                result.bottom = values.get(2);
                result.right = values.get(1);
                return result;
            }

            // With three values the middle one is shared by left and right, so 1;2;3 gives top 1,
            // left and right 2, and bottom 3.
            if (values.Count == 3)
            {
                result.top = values.get(0);
                result.left = values.get(1);
                result.bottom = values.get(2);
                result.right = values.get(1);
                return result;
            }

            // With two values the first sets top and bottom and the second sets left and right.
            if (values.Count == 2)
            {
                result.top = values.get(0);
                result.bottom = values.get(0);
                result.left = values.get(1);
                result.right = values.get(1);
                return result;
            }

            // A single value is applied to all four sides.
            if (values.Count == 1)
            {
                result.top = values.get(0);
                result.bottom = values.get(0);
                result.left = values.get(0);
                result.right = values.get(0);
                return result;
            }

            return result;
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // The reported pattern follows _accepctPX, so the schema and the parser agree on
            // whether px values are part of the format.
            return new _JsonSchemaStringPatternDescription(_accepctPX ? "^#?[0-9a-fA-F]+( +#?[0-9a-fA-F]+)?( +#?[0-9a-fA-F]+)?( +#?[0-9a-fA-F]+)?([;][0-9a-fA-F]+px([ ][0-9a-fA-F]+px)?([ ][0-9a-fA-F]+px)?([ ][0-9a-fA-F]+px)?)?$" : "^#?[0-9a-fA-F]+( +#?[0-9a-fA-F]+)?( +#?[0-9a-fA-F]+)?( +#?[0-9a-fA-F]+)?$");
        }
    }
}
