/*
 * Converts a JSON scalar into a DataValueType for deriving converters and describes the accepted
 * JSON in schema form. _canConvert is the gate that admits null, string, number, boolean or date
 * elements. Deriving classes then call the protected _convertToDataValueType, which reads the
 * element with the matching _JsonElementExtension getter and passes the raw value to
 * _DataValueTypeUtility._toDataValueTypeOrNull. _getJsonSchemaDescription does not depend on
 * either method and builds a fresh any-of description on each call.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public abstract class _BaseJsonDataValueTypeConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
    {
        public _BaseJsonDataValueTypeConverter(bool strictMode) : base(strictMode) { }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        { return !ReferenceEquals(json, null) && _JsonElementExtension._isNull(json) || _JsonElementExtension._isString(json) || _JsonElementExtension._isNumber(json) || _JsonElementExtension._isBoolean(json) || _JsonElementExtension._isDate(json); }

        protected DataValueType _convertToDataValueType(JsonElement json, IJsonDeserializerContext context)
        {
            // A JSON null gives a null result rather than a wrapped value. The tests below run in
            // a fixed order and the first match wins, so an element that passes more than one test
            // is converted by the earliest branch.
            if (ReferenceEquals(json, null) || _JsonElementExtension._isNull(json))
            {
                return null;
            }
            if (_JsonElementExtension._isString(json))
            {
                return _DataValueTypeUtility._toDataValueTypeOrNull((object)_JsonElementExtension._getString(json));
            }
            if (_JsonElementExtension._isNumber(json))
            {
                return _DataValueTypeUtility._toDataValueTypeOrNull((object)_JsonElementExtension._getNumber(json));
            }
            if (_JsonElementExtension._isBoolean(json))
            {
                return _DataValueTypeUtility._toDataValueTypeOrNull(_JsonElementExtension._getBoolean(json));
            }
            if (_JsonElementExtension._isDate(json))
            {
                return _DataValueTypeUtility._toDataValueTypeOrNull(_JsonElementExtension._getDate(json));
            }
            // Any element that matches none of the tests above, such as an object or an array,
            // also ends as null.
            return null;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            // The any-of list is filled with boolean, null, number and string-pattern
            // descriptions, in that order, and wrapped in a new _JsonSchemaAnyOfDescription.
            var list = new List<IJsonSchemaDescription>();
            list.push(_JsonSchemaBooleanDescription._jsonSchemaBooleanDescription);
            list.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
            list.push(new _JsonSchemaNumberDescription());
            list.push(new _JsonSchemaStringPatternDescription(null));
            return new _JsonSchemaAnyOfDescription(list);
        }
    }
}
