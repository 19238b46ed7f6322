/*
 * Checks whether a JSON element can be converted to T, then converts it; the result may be null.
 */
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonDeserializerConverter<T>
    {
        bool _canConvert(JsonElement json, IJsonDeserializerContext context);
        T? _fromJson(JsonElement json, IJsonDeserializerContext context);
    }
}
