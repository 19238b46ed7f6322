/*
 * Parses a padding string of up to four pixel values into a padding option, assigning sides by
 * value count in the same way as CSS shorthand. _canConvert accepts an empty string, accepts any
 * string when not in strict mode, and otherwise defers to the base regex check. _fromJson splits
 * the string, parses each part through _parseValueOption and fills an option from
 * _createPaddingOption; both helpers are virtual, so subclasses can change how a value is parsed
 * or which option type is built.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringPaddingOptionConverter : _BaseJsonStringPatternConverter<IPaddingOption>
    {
        /// <summary>
        /// The default pattern allows up to four comma-separated entries, each an optional decimal
        /// or exponent number with optional "px" and possibly blank, such as "5, 10px" or "1,,2".
        /// </summary>
        public _JsonStringPaddingOptionConverter(bool strictMode, string paddingPattern = "^\\s*((\\d+(\\.\\d+)?([eE][-+]?\\d+)?|(\\.\\d+)([eE][-+]?\\d+)?)(px)?)?(\\s*,(\\s*(\\d+(\\.\\d+)?([eE][-+]?\\d+)?|(\\.\\d+)([eE][-+]?\\d+)?)(px)?)?){0,3}\\s*$"
) : base(strictMode, paddingPattern, false){
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isString())
            {
                if (json._stringValue().Length == 0)
                {
                    return true;
                }

                if (context._strictMode == null || context._strictMode == false)
                {
                    return true;
                }

                return base._canConvert(json, context);

            }

            // Non-string JSON is always rejected, without consulting the base check.
            return false;
        }


        public override IPaddingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            List<string> parts;
            var str = json._stringValue();
            // An empty string passes _canConvert but produces no option.
            if (_Utility._isNullOrEmptyString(str))
            {
                return null;
            }
            var values = new List<IValueOption>();

            parts = str.split("");
            // Keeps only the first four parts, matching the four count cases below.
            if (parts.Count > 4)
            {
                parts.splice(4, null);
            }

            foreach (var part in parts)
            {
                // A blank part becomes a null placeholder so later parts keep their positions; a
                // null leaves its side unset.
                if (_Utility._isNullOrEmptyString(part))
                {
                    values.push(null);
                }
                else
                {
                    var op = _parseValueOption(part);
                    values.push(op);
                }
            }
            var op1 = _createPaddingOption(context);
            // One value sets every side; for example, "5" gives 5 on all four sides.
            if (values.Count == 1)
            {
                if (values.get(0) != null)
                {
                    op1.left = values.get(0);
                    op1.bottom = values.get(0);
                    op1.top = values.get(0);
                    op1.right = values.get(0);
                }
            }
            else if (values.Count == 2)
            {
                // With two values, the first sets top and bottom and the second sets left and
                // right; for example, "5,10" gives top=bottom=5 and left=right=10.
                if (values.get(0) != null)
                {
                    op1.top = values.get(0);
                    op1.bottom = values.get(0);
                }
                if (values.get(1) != null)
                {
                    op1.left = values.get(1);
                    op1.right = values.get(1);
                }
            }
            else if (values.Count == 3)
            {
                // With three values, the order is top, then left and right, then bottom.
                if (values.get(0) != null)
                {
                    op1.top = values.get(0);
                }
                if (values.get(1) != null)
                {
                    op1.left = values.get(1);
                    op1.right = values.get(1);
                }
                if (values.get(2) != null)
                {
                    op1.bottom = values.get(2);
                }
            }
            else if (values.Count == 4)
            {
                // With four values, the sides go clockwise from top: "1,2,3,4" gives top 1, right
                // 2, bottom 3, left 4.
                if (values.get(0) != null)
                {
                    op1.top = values.get(0);
                }
                if (values.get(1) != null)
                {
                    op1.right = values.get(1);
                }
                if (values.get(2) != null)
                {
                    op1.bottom = values.get(2);
                }
                if (values.get(3) != null)
                {
                    op1.left = values.get(3);
                }

            }
            return op1;
        }

        protected virtual IValueOption _parseValueOption(string part)
        {

            return _ValueOptionExtension._parseStringPixelValueOption(part, null);
        }

        protected virtual IPaddingOption _createPaddingOption(IJsonDeserializerContext context)
        {
            var option = new _PaddingOption(null, context._strictMode);
            return option;
        }
    }
}
