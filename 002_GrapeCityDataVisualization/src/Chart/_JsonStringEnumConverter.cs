/*
 * Maps a JSON string that names a member of the given enum type to that member's integer value.
 * Acceptance goes through the base class's enum membership check, and the schema lists the enum's
 * string values.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonStringEnumConverter : _BaseJsonStringEnumConverter<int>
    {
        public _JsonStringEnumConverter(bool strictMode, Type enumType)
            : base(strictMode, null, ErrorCode.TextIsNotInRange)
        {
            _enumType = enumType;
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return _isValidEnumTypeMember(_enumType, json, context);
        }

        public override int _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isString())
            {
                // _fromJson repeats the lookup, so input that _canConvert refused throws here
                // instead of yielding a value.
                int? value = _EnumExtension._toEnumValueOrNull(json, _enumType);
                if (value != null)
                {
                    return (int)value;
                }
            }

            throw new RuntimeError(ErrorCode.TextIsNotObject, json);
        }

        protected override IJsonSchemaStringEnumDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaStringEnumDescription(_EnumExtension._getEnumStringValues(_enumType));
        }

        private Type _enumType;
    }
}
