/*
 * Acts as the fallback converter: it accepts every value and picks the JSON shape by checks in a
 * fixed order. Null and primitives are written as plain values, arrays as JSON arrays, and
 * dictionaries as objects keyed by their entries. Anything else becomes an object of its public
 * members through the base helper.
 */
namespace GrapeCity.DataVisualization.Chart {
    using System;

    public class _DefaultJsonSerializerConverter : _BaseJsonSerializerConverter {
        /// <summary>
        /// One shared instance, used by _JsonSerializer when no custom converter accepts a value.
        /// </summary>
        public static readonly _DefaultJsonSerializerConverter _defaultConverter = new _DefaultJsonSerializerConverter();

        public override bool _canConvert(object value) {
            return true;
        }

        public override void _writeJson(IJsonWriter jsonWriter, object value, IJsonSerializerContext context) {
            if (value == null) {
                jsonWriter._writeValue(value);
                return;
            }

            if (_JsonReflectionUtility._isPrimitiveValue(value)) {
                jsonWriter._writeValue(value);
                return;
            }

            if (TypeScript.Array.isArray(value)) {
                var serializer = context._getJsonSerializer();

                var arrValue = TypeScript.Extensions.asArray<object>(value);
                jsonWriter._writeStartArray();
                foreach (var item in arrValue) {
                    serializer._serialize(jsonWriter, item);
                }
                jsonWriter._writeEndArray();
                return;
            }

            // This check is reached only for non-arrays, so a value that passes both checks is
            // written as an array. Entries are not passed through _isIgnoredMember, so null entry
            // values are written even when ignoreNullValues is set.
            if (_JsonReflectionUtility._isDictionary(value)) {
                jsonWriter._writeStartObject();
                var serializer = context._getJsonSerializer();
                foreach (var name in _Utility._getPropertyNames(value, true)) {
                    jsonWriter._writeName(name);
                    serializer._serialize(jsonWriter, _Utility._getPropertyValue(value, name));
                }
                jsonWriter._writeEndObject();
                return;
            }

            this._writeObjectMembers(jsonWriter, value, context);
        }
    }
}
