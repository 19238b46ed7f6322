/*
 * Reads a palette as a list of color strings. In an array, each string is kept and each null-like
 * item is kept as a null entry. A single string is split on newlines. Null-like input gives an
 * empty list, not null.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _PaletteConverter : _JsonDeserializerConverter<List<string>?>
    {
        public _PaletteConverter(bool strictMode) : base(strictMode)
        {
        }

        public override List<string>? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.__isNullLike())
                return new List<string>();

            if (json.ValueKind == JsonValueKind.Array)
            {
                var result = new List<string>();
                foreach (var jsonItem in json.__asArray())
                {
                    if (jsonItem.__isNullLike())
                    {
                        result.push((string)null);
                    }
                    else if (jsonItem.ValueKind == JsonValueKind.String)
                    {
                        result.push(jsonItem.__asString()!);
                    }
                    else
                    {
                        // Items that aren't strings are reported and left out, so every later
                        // entry moves down one index.
                        _processError(jsonItem, context, ErrorCode.UnknownOption);
                    }
                }

                return result;
            }

            if (json.ValueKind == JsonValueKind.String)
            {
                // For example, "red\nblue" gives ["red", "blue"], and a string without newlines
                // becomes a one-entry list.
                return json.__asString()!.split("\n");
            }

            _processError(json, context, ErrorCode.UnknownOption);
            // Unsupported kinds are reported, and an empty list is still returned.
            return new List<string>();
        }
    }
}
