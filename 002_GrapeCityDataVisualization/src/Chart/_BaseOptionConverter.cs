/*
 * Base class for option converters that decides whether a JSON value can be converted; for an
 * array it inspects the first non-null element.
 */
namespace GrapeCity.DataVisualization.Chart;

using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

public abstract class _BaseOptionConverter<T> : _JsonDeserializerConverter<T>
{
    public _BaseOptionConverter(bool strictMode) : base(strictMode)
    {
    }

    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
        System.Text.Json.JsonElement type = json;
        // For an array, type becomes the first non-null element; if the array is empty or all
        // null, type stays the array itself.
        if (json._isArray())
        {
            foreach (var subJson in json._getArray())
            {
                if (!subJson._isNull())
                {
                    type = subJson;
                    break;
                }
            }
        }

        if (!type._isNull())
        {
            if (type._isNull())
            {
                return false;
            }
        }
        return true;
    }
}
