/*
 * Serializes an object as a JSON object by listing its public members and writing each name
 * followed by the member value sent back through the context's serializer, so nested values also
 * reach custom converters. Subclasses decide which values they handle through _canConvert and how
 * to write them through _writeJson, while _writeObjectMembers and _isIgnoredMember are the shared
 * helpers.
 */
namespace GrapeCity.DataVisualization.Chart {
    using System.Collections.Generic;
    public abstract class _BaseJsonSerializerConverter : IJsonSerializerConverter {
        public abstract bool _canConvert(object value);
        public abstract void _writeJson(IJsonWriter jsonWriter, object value, IJsonSerializerContext context);

        protected void _writeObjectMembers(IJsonWriter jsonWriter, object obj, IJsonSerializerContext context) {
            var serializer = context._getJsonSerializer();

            var settings = context._getJsonSerializerSettings();
            // Fields are listed only when the settings include them; otherwise the field loop runs
            // over an empty list.
            var fieldNames = settings._getIncludeFields()
                ? _JsonReflectionUtility._getFieldNames(obj, settings._getIgnoreReadOnlyFields())
                : new List<string>();
            var propertyNames = _JsonReflectionUtility._getPropertyNames(obj, settings._getIgnoreReadOnlyProperties());

            jsonWriter._writeStartObject();

            // Fields are written before properties. A skipped member writes neither its name nor
            // its value, so the object never holds a name without a value.
            foreach (var name in fieldNames) {
                var value = _Utility._getPropertyValue(obj, name);
                if (this._isIgnoredMember(obj, name, value, settings)) {
                    continue;
                }
                jsonWriter._writeName(name);
                serializer._serialize(jsonWriter, value);
            }

            foreach (var name in propertyNames) {
                var value = _Utility._getPropertyValue(obj, name);
                if (this._isIgnoredMember(obj, name, value, settings)) {
                    continue;
                }
                jsonWriter._writeName(name);
                serializer._serialize(jsonWriter, value);
            }
            jsonWriter._writeEndObject();
        }

        /// <summary>
        /// The rules are checked in order and the first match decides. For an empty member name on
        /// an object whose _getClassName result is NameText, DescriptionText or Text, only nullness
        /// counts and the later rules are skipped.
        /// </summary>
        protected bool _isIgnoredMember(object obj, string memberName, object memberValue, IJsonSerializerSettings settings) {
            if (memberName == "") {
                var cName = _JsonReflectionUtility._getClassName(obj);
                if (cName == "NameText" || cName == "DescriptionText" || cName == "Text") {
                    return memberValue == null;
                }
            }

            if (TypeScript.StringExtension.startsWith(memberName, "[JSON")) {
                return true;
            }

            if (_JsonReflectionUtility._hasAttribute(obj, memberName, typeof(JsonIgnoreAttribute))) {
                return true;
            }

            // A null value is dropped only when ignoreNullValues is set; otherwise the serializer
            // writes it.
            if (memberValue == null) {
                return settings._getIgnoreNullValues();
            }

            return false;
        }
    }
}
