/*
 * Accepts a JSON number only when it maps to a member of the given enum type, and returns that
 * member's integer value. _canConvert tells apart two failures, a value that is not a number and a
 * number outside the enum, and reports each with its own error code. _fromJson repeats the same
 * lookup. The schema description lists the enum's numeric values; it is built on the first request
 * and cached in a field.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonNumberEnumConverter : _JsonDeserializerConverter<int>, IWithJsonSchemaDescription
    {
        public _JsonNumberEnumConverter(bool strictMode, Type enumType)
            : base(strictMode)
        {
            _enumType = enumType;
            _jsonSchemaNumberEnumDescription = null;
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (!json._isNumber())
            {
                _processError(json, context, ErrorCode.TextIsNotNumber);

                return false;
            }

            // The lookup returns null for a number that matches no member of _enumType, and that
            // case is reported as out of range.
            if (_EnumExtension._toEnumValueOrNull(json, _enumType) == null)
            {
                _processError(json, context, ErrorCode.TextIsNotInRange);

                return false;
            }

            return true;
        }

        public override int _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNumber())
            {
                int? value = _EnumExtension._toEnumValueOrNull(json, _enumType);
                if (value != null)
                {
                    return (int)value;
                }
            }

            // Input that _canConvert would refuse throws here instead of yielding a value.
            throw new RuntimeError(ErrorCode.TextIsNotObject, json);
        }
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            // The description is built once and kept in the field, so later calls return the same
            // object.
            if (_jsonSchemaNumberEnumDescription == null)
            {
                var values = new List<double>();
                // Each enum string value is mapped back to its integer, and names whose lookup
                // yields null are left out of the list.
                foreach (var stringValue in _EnumExtension._getEnumStringValues(_enumType))
                {
                    int? value = _EnumExtension._toEnumValueOrNull(stringValue, _enumType);
                    if (value != null)
                    {
                        values.push((int)value);
                    }
                }

                _jsonSchemaNumberEnumDescription = new _JsonSchemaNumberEnumDescription(values);
            }

            return _jsonSchemaNumberEnumDescription;
        }

        readonly Type _enumType;
        IJsonSchemaNumberEnumDescription? _jsonSchemaNumberEnumDescription;
    }
}
