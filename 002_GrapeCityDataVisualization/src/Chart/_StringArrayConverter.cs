/*
 * Converts a JSON array of strings into a list, passing each item through a new _StringConverter;
 * JSON null yields null.
 */
namespace GrapeCity.DataVisualization.Chart;

using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

public class _StringArrayConverter : _JsonDeserializerConverter<List<string>>
{
    public _StringArrayConverter(bool strictMode) : base(strictMode)
    {
    }

    public override List<string>? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        if (json._isNull())
        {
            return null;
        }

        return _ArrayConverter._toArrayOption(json, context, new List<string>(), this._toStringForArrayItem, false);
    }

    string? _toStringForArrayItem(JsonElement json, IJsonDeserializerContext context)
    {
        // Non-string items are reported by _StringConverter and come back as null.
        return new _StringConverter(_strictMode)._fromJson(json, context);
    }
}
