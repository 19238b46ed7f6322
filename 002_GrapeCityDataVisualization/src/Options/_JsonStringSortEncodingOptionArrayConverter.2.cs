/*
 * Reads sort orders given as strings that must name an OrderType member, either alone or as an
 * array. The array converter hands each string element to _JsonStringSortEncodingOptionConverter
 * and reports unknown items with ErrorCode.UnexpectedOption. The item converter checks that the
 * string is an OrderType member, then wraps the matching enum value in a _SortEncodingOption.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringSortEncodingOptionArrayConverter : _BaseJsonOptionArrayConverter<ISortEncodingOption>
    {
        public _JsonStringSortEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem)
        {
        }
        /// <summary>
        /// Each element is handled by a new item converter that carries this converter's strict
        /// mode.
        /// </summary>
        protected override IJsonDeserializerConverter<ISortEncodingOption> _createJsonStringItemConverter()
        {
            return new _JsonStringSortEncodingOptionConverter(_strictMode, errorCode: ErrorCode.UnexpectedOption);
        }
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // The array schema is built from a throwaway item converter, so array and item use the
            // same enum list.
            return new _JsonStringSortEncodingOptionConverter(_strictMode, errorCode: ErrorCode.UnexpectedOption)._getJsonSchemaDescription();
        }
    }
    public class _JsonStringSortEncodingOptionConverter : _BaseJsonStringEnumConverter<ISortEncodingOption>
    {
        public _JsonStringSortEncodingOptionConverter(bool strictMode, List<string> enumValues = null, ErrorCode errorCode = ErrorCode.UnexpectedValue)
            : base(strictMode, enumValues, errorCode)
        {
        }
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            // Only strings that map to an OrderType member are accepted.
            return _isValidEnumTypeMember(typeof(OrderType), json, context);
        }
        public override ISortEncodingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            OrderType order = default;
            JsonElement? jsonOption = default;
            var enumValue = json._toEnumValueOrNull(typeof(OrderType));
            // A string that does not map to a member yields null and no option is built.
            if (enumValue != null)
            {
                jsonOption = null;
                order = enumValue.Value._enumValueToEnum<OrderType>(typeof(OrderType));
                // The option has no backing JSON element, and only its order is set.
                return new _SortEncodingOption(jsonOption, context._strictMode) { order = order };
            }
            return null;
        }
        protected override IJsonSchemaStringEnumDescription _createJsonSchemaDescription()
        {
            // The schema lists every string value of OrderType.
            return new _JsonSchemaStringEnumDescription(typeof(OrderType)._getEnumStringValues());
        }
    }
}
