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
        { return !ReferenceEquals(json, null) && json._isNull() || json._isString() || json._isNumber() || json._isBoolean() || json._isDate(); }

        protected DataValueType _convertToDataValueType(JsonElement json, IJsonDeserializerContext context)
        {
            if (ReferenceEquals(json, null) || json._isNull())
            {
                return null;
            }
            if (json._isString())
            {
                return _DataValueTypeUtility._toDataValueTypeOrNull((object)json._string());
            }
            if (json._isNumber())
            {
                return _DataValueTypeUtility._toDataValueTypeOrNull((object)json._number());
            }
            if (json._isBoolean())
            {
                return _DataValueTypeUtility._toDataValueTypeOrNull(json._boolean());
            }
            if (json._isDate())
            {
                return _DataValueTypeUtility._toDataValueTypeOrNull(json._date());
            }
            return null;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            var list = new List<IJsonSchemaDescription>();
            list.push(_JsonSchemaBooleanDescription._jsonSchemaBooleanDescription);
            list.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
            list.push(new _JsonSchemaNumberDescription());
            list.push(new _JsonSchemaStringPatternDescription(null));
            return new _JsonSchemaAnyOfDescription(list);
        }
    }
}
