/*
 * Serves as the converter used when no custom converter matches. It writes null and primitive
 * values directly, arrays as JSON arrays, dictionaries as objects keyed by their entries, and
 * anything else through the base class member walk. Nested items go back through the context's
 * serializer, so custom converters still apply inside collections and objects.
 */
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultJsonSerializerConverter : _BaseJsonSerializerConverter
    {
        /// <summary>
        /// One shared instance is used by _JsonSerializer; the class declares no fields, so a
        /// single instance serves every call.
        /// </summary>
        public static readonly _DefaultJsonSerializerConverter _defaultConverter = new _DefaultJsonSerializerConverter();
        public override bool _canConvert(object value)
        {
            // Accepts every value, which is why _JsonSerializer consults it only after all custom
            // converters decline.
            return true;
        }
        public override void _writeJson(IJsonWriter jsonWriter, object? value, IJsonSerializerContext context)
        {
            // The primitive test comes before the array and dictionary tests, so strings and dates
            // are written as scalars and never walked as collections.
            if (value == null)
            {
                jsonWriter._writeValue(value);
            }
            else if (_ReflectionUtility._isPrimitiveType(value))
            {
                //when value is primitive type,ignore others checks.
                jsonWriter._writeValue(value);
            }
            else if (TypeScript.Array.isArray(value))
            {
                var  jsonSerializer = context._getJsonSerializer();
                var arr = TypeScript.Extensions.asArray<object>(value);
                jsonWriter._writeStartArray();
                foreach (var item in arr)
                { 
                    jsonSerializer._serialize(jsonWriter, item);
                }
                jsonWriter._writeEndArray();
            }
            else if (_ReflectionUtility._isIDictionary(value))
            {
                jsonWriter._writeStartObject();
                var jsonSerializer = context._getJsonSerializer();
                foreach (var name in _Utility._getPropertyNames(value, true))
                {
                    jsonWriter._writeName(name);
                    jsonSerializer._serialize(jsonWriter, _Utility._getPropertyValue(value, name));
                }
                jsonWriter._writeEndObject();
            }
            else
            {
                _writeObjectMembers(jsonWriter,value,context);
            }
        }
    }
}
