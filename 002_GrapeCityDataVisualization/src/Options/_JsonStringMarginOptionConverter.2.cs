/*
 * Parses a CSS-style margin string of one to four space-separated numbers into a margin option.
 * _fromJson splits the string and strips a "px" suffix when pixel units are accepted. Each part
 * becomes a number, and parts that are not numeric become 0. The values are then spread over the
 * four sides according to how many there are. _createJsonSchemaDescription picks the pattern for
 * this option by the same px flag set in the constructor.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>   A JSON string margin option converter. </summary>
    public class _JsonStringMarginOptionConverter : _BaseJsonStringPatternConverter<IMarginOption>
    {
        /// <summary>
        /// Set once in the constructor; it controls both the px stripping and which schema pattern
        /// is described.
        /// </summary>
        private readonly bool _accepctPX;
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="strictMode">   true to strict mode. </param>

        public _JsonStringMarginOptionConverter(bool strictMode, bool accepctPX = true) : base(strictMode, ignoreCase: true) { this._accepctPX = accepctPX; }


        /// <summary>   From JSON converter ,convert JsonElement to object. </summary>
        ///
        /// <param name="json">     The JSON. </param>
        /// <param name="context">  The context. </param>
        ///
        /// <returns>   Converted value. </returns>

        public override IMarginOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var value = json._jsonElementToValue<string>();
            if (value._isEmptyString())
                return null;

            var parts = value.split(" ");
            // Parts beyond the fourth are dropped, so "1 2 3 4 5" is read as four values.
            if (parts.Count > 4) parts.splice(4);

            //multi margin support, various unit
            var marginNumbers = new List<double>();
            foreach (var item in parts)
            {
                var part = item.trim();
                // Only lowercase "px" is found here, and then the last two characters are cut, so
                // "10px" becomes "10".
                if (_accepctPX && part.lastIndexOf("px") >= 0)
                {
                    part = part.substring(0, part.Length - 2);
                }
                // Anything that is not a plain signed decimal becomes 0, including empty parts
                // from repeated spaces, so "10  5" yields 10, 0, 5.
                if (new RegExp(@"^(-?\d+\.?\d*)$").test(part))
                    marginNumbers.push(Functions.parseFloat(part));
                else
                    marginNumbers.push(0);
            }

            var margin = new _MarginOption(null, context._strictMode);
            margin._setOption(json);
            // Four values follow CSS shorthand order: top, right, bottom, left.
            if (marginNumbers.Count == 4)
            {
                margin.top = marginNumbers.get(0);
                margin.bottom = marginNumbers.get(2);
                margin.right = marginNumbers.get(1);
                margin.left = marginNumbers.get(3);
            }
            else if (marginNumbers.Count == 3)
            {
                // With three values, the middle one sets both right and left.
                margin.top = marginNumbers.get(0);
                margin.bottom = marginNumbers.get(2);
                margin.right = marginNumbers.get(1);
                margin.left = marginNumbers.get(1);
            }
            else if (marginNumbers.Count == 2)
            {
                // With two values, the first is vertical and the second horizontal, e.g. "4 8"
                // gives top and bottom 4, right and left 8.
                margin.top = marginNumbers.get(0);
                margin.bottom = marginNumbers.get(0);
                margin.right = marginNumbers.get(1);
                margin.left = marginNumbers.get(1);
            }
            else if (marginNumbers.Count == 1)
            {
                margin.top = marginNumbers.get(0);
                margin.bottom = marginNumbers.get(0);
                margin.right = marginNumbers.get(0);
                margin.left = marginNumbers.get(0);
            }

            return margin;
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaStringPatternDescription(_accepctPX ? @"^\s*(((\d+\.?\d*|-\d+\.?\d*)(px|PX|Px|pX?)?)\s*){1,4}$" : @"^\s*(-?\d+\.?\d*\s*){1,4}$");
        }
    }
}
