/*
 * Turns an IDvOption into JSON text: each call builds a fresh converter list holding just the
 * default option converter, a new writer and a serializer, so calls share no state, and returns
 * the writer's text.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public static class Extensions
    {
        public static string ToJson(this IDvOption dvOption)
        {
            var converters = new List<IJsonSerializerConverter>();
            converters.Add(_DefaultOptionJsonSerializerConverter._defaultConverter);

            var writer = new _JsonWriter();
            {
                var _serializer = new _JsonSerializer(new _JsonSerializerSettings(false, false, false, false), converters);
                _serializer._serialize(writer, dvOption);

                return writer.ToString();
            }
        }
    }
}
