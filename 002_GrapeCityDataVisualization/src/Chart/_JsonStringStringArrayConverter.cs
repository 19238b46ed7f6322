/*
 * Reads a JSON string as a list of strings, split on an optional separator. Without a separator
 * the whole string becomes the only item. With one, each piece is trimmed and then normalized
 * through the escaped-character utility.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonStringStringArrayConverter : _BaseJsonStringPatternConverter<List<string>>
    {
        public _JsonStringStringArrayConverter(bool strictMode, string separator = null)
            : base(strictMode, null, false)
        {
            _Separator = separator;
        }

        public override List<string> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            string value = json._getString();
            // Trimming runs before normalizing, so whitespace around each piece is removed first.
            if(_Separator != null)
            {
                List<string> result = new List<string>();
                foreach (var item in _EscapedCharacterStringUtility._split(value, _Separator))
                {
                    string normalized = _EscapedCharacterStringUtility._normalize(_EscapedCharacterStringUtility._trim(item));
                    result.push(normalized);
                }
                return result;
            }

            return new List<string>() { value };
        }

        private readonly string? _Separator;
    }
}
