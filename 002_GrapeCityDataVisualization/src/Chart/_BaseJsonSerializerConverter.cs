/*
 * Provides the shared member-writing logic for JSON converters. Subclasses decide which values
 * they handle and how, and can fall back on _writeObjectMembers to write an object's fields and
 * properties as name/value pairs. Each member value is passed back to the serializer taken from
 * the context, so nested objects go through converter selection again. _isIgnoredMember applies
 * the filtering rules that come from the settings, member names and attributes.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseJsonSerializerConverter : IJsonSerializerConverter
    {
        public abstract bool _canConvert(object value);
        public abstract void _writeJson(IJsonWriter jsonWriter, object? value, IJsonSerializerContext context);
        /// <summary>
        /// Fields are written before properties, and fields are listed only when the settings
        /// include them. obj is treated as non-null here because the reflection helpers dereference
        /// it.
        /// </summary>
        protected void _writeObjectMembers(IJsonWriter jsonWriter, object? obj,IJsonSerializerContext context)
        {
            var settings = context._getJsonSerializerSettings();
            var jsonSerializer = context._getJsonSerializer();
            var ignoreReadonlyFields = settings._getIgnoreReadOnlyFields();
            var ignoreReadonlyProperties = settings._getIgnoreReadOnlyProperties();
            var includeFields = settings._getIncludeFields();

            var fieldNames = includeFields ? _ReflectionUtility._getFieldNames(obj!, ignoreReadonlyFields): new List<string>();
            var propertyNames = _ReflectionUtility._getPropertyNames(obj!, ignoreReadonlyProperties);

            jsonWriter._writeStartObject();
            foreach (var fieldName in fieldNames)
            {
                var fieldValue = _Utility._getPropertyValue(obj, fieldName);
                if (!_isIgnoredMember(obj, fieldName, fieldValue, settings))
                {
                    jsonWriter._writeName(fieldName);
                    jsonSerializer._serialize(jsonWriter, fieldValue);
                }
            }
            foreach (var propertyName in propertyNames)
            {
                var propertyValue = _Utility._getPropertyValue(obj, propertyName);
                if (!_isIgnoredMember(obj, propertyName, propertyValue, settings))
                {
                    jsonWriter._writeName(propertyName);
                    jsonSerializer._serialize(jsonWriter, propertyValue);
                }
            }
            jsonWriter._writeEndObject();
        }

        protected bool _isIgnoredMember(object? obj, string memberName,object? memberValue, IJsonSerializerSettings settings)
        {
            // A member called constructor is kept unless its value is null when the object's type
            // adds an interface named Array, Set or Map. Because this check runs first, the
            // underscore and attribute rules never see that member for those types.
            if (memberName == "constructor")
            {
                var typeName = _ReflectionUtility._getBaseTypeName(obj!);
                if (typeName == "Array" || typeName == "Set" || typeName == "Map")
                {
                    return memberValue == null;
                }
            }

            // Any member whose name starts with an underscore is never written, whatever the
            // settings say.
            if (memberName.startsWith("_"))
                return true;

            if (_ReflectionUtility._hasAttribute(obj!, memberName, typeof(JsonIgnoreAttribute)))
                return true;

            // Null values are dropped only when ignoreNullValues is set; otherwise they are passed
            // on to the serializer like any other value.
            if (memberValue == null)
                return settings._getIgnoreNullValues();

            return false;
        }
    }
}
