/*
 * Matches JSON numbers that are members of a given enum type and describes that enum as a numeric
 * schema. _canConvert and _createJsonSchemaDescription both map values through
 * _EnumExtension._toEnumValueOrNull, so the schema lists the same values that the converter
 * accepts.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseJsonNumberEnumConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
    {
        private readonly Type _enumType;
        private IJsonSchemaNumberEnumDescription? _jsonSchemaDescription;


        public _BaseJsonNumberEnumConverter(bool strictMode, Type enumType) : base(strictMode)
        {
            _enumType = enumType;
            _jsonSchemaDescription = null;
        }

        /// <summary>
        /// A number that is not a member of the enum is reported as option_type_wrong and rejected.
        /// Any other JSON kind is rejected without a report.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (_JsonElementExtension._isNumber(json))
            {
                var v = _EnumExtension._toEnumValueOrNull(json, _enumType);
                if (v != null)
                {
                    return true;
                }
                _processError(json, context, ErrorCode.option_type_wrong);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Created on the first request and kept in _jsonSchemaDescription for later calls.
        /// </summary>
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            if (_jsonSchemaDescription == null)
            {
                _jsonSchemaDescription = _createJsonSchemaDescription();
            }
            return _jsonSchemaDescription;
        }

        /// <summary>
        /// Each string value of the enum is turned back into its number. A value that does not
        /// convert is left out of the list instead of failing.
        /// </summary>
        protected IJsonSchemaNumberEnumDescription _createJsonSchemaDescription()
        {
            var enumType = _enumType;
            var values = new List<double>();
            foreach (var item in _EnumExtension._getEnumStringValues(enumType))
            {
                var v = _EnumExtension._toEnumValueOrNull(item, enumType);
                if (v != null)
                {
                    values.push(v.Value);
                }
            }
            return new _JsonSchemaNumberEnumDescription(values);
        }
    }
}
