/*
 * Converter that checks whether a JSON element can be converted in a context, then builds a T from
 * it.
 */
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonDeserializerConverter<T>
    {
        bool _canConvert(JsonElement json, IJsonDeserializerContext context);
        T _fromJson(JsonElement json, IJsonDeserializerContext context);
    }
}
