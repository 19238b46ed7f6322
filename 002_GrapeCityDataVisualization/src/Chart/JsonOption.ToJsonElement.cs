/*
 * Turns an option object or any other value into a standalone JsonElement. An IOption that already
 * carries a JsonElement returns it directly. Anything else is serialized to text with the default
 * option converter, parsed again, and cloned so the result does not depend on the parsed document.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization.Options;

    partial class JsonOption
    {
        public static JsonElement toJsonElement(object obj)
        {
            if(obj != null && obj is IOption optionObj && optionObj.option() is JsonElement option)
            {
                return option;
            }

            var converters = new List<IJsonSerializerConverter> { _DefaultOptionJsonSerializerConverter._defaultConverter };

            var writer = new _JsonWriter();
            JsonElement res = default;
            try
            {
                var serializer = new _JsonSerializer(new _JsonSerializerSettings(false, false, false, false), converters);

                serializer._serialize(writer, obj);

                res = JsonDocument.Parse(writer.ToString()).RootElement.Clone();
             }
            finally
            {
                if (writer != null)
                    ((System.IDisposable)writer).Dispose();
            }

            return res;
        }
    }
}
