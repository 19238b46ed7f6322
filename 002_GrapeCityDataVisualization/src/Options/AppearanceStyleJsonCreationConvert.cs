using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Reads a label shape's content, which JSON may give either as a string or as an appearance
    /// object; an object is kept as its JSON text. Writes the content back as a string.
    /// </summary>
    public class AppearanceStyleJsonCreationConvert : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            if (token.Type == JTokenType.Null || token.Type == JTokenType.Undefined)
            {
                return null;
            }
            return token.Type == JTokenType.String ? token.Value<string>() : token.ToString(Formatting.None);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value as string);
        }
    }
}
