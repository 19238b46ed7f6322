/*
 * Reads a JSON string into a border-radius value option. _canConvert decides whether the element
 * is accepted, and _fromJson splits the text into up to four corner values. Outside strict mode
 * any non-null element is accepted, so the base pattern check runs only when strict mode is
 * explicitly on.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringBorderRadiusValueOptionConverter :
        _BaseJsonStringPatternConverter<IBorderRadiusValueOption>
    {
        public _JsonStringBorderRadiusValueOptionConverter(bool strictMode)
            : base(strictMode, "", true)
        {
        }

        /// <summary>
        /// Null elements are rejected. When the context's strict mode is unset or false, any other
        /// element passes. In strict mode an empty string still passes, and only non-empty strings
        /// go to the base pattern test.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (_JsonElementExtension._isNull(json) == false)
            {
                if (context._strictMode.HasValue == false)
                {
                    return true;
                }

                if (context._strictMode == false)
                {
                    return true;
                }

                // Empty strings are let through so that _fromJson can turn them into a null option
                // instead of failing the pattern.
                if (_JsonElementExtension._getString(json).Length == 0)
                {
                    return true;
                }

                return base._canConvert(json, context);
            }

            return false;
        }

        public override IBorderRadiusValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var text = _JsonElementExtension._getString(json);
            // Null or empty text yields no option at all.
            if (_Utility._isNullOrEmptyString(text))
            {
                return null;
            }

            // Parsed parts map by index to topLeft, topRight, bottomLeft and bottomRight, and a
            // null part leaves that corner as the new option created it.
            var parts = _BorderRadiusOptionExtension._parseString(text);
            var result = new _BorderRadiusValueOption(null, context._strictMode);
            if (parts.get(0) != null)
            {
                result.topLeft = parts.get(0);
            }

            if (parts.get(1) != null)
            {
                result.topRight = parts.get(1);
            }

            if (parts.get(2) != null)
            {
                result.bottomLeft = parts.get(2);
            }

            if (parts.get(3) != null)
            {
                result.bottomRight = parts.get(3);
            }

            return result;
        }

    }
}
