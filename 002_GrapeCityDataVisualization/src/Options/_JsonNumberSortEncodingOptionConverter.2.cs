/*
 * Turns a JSON number that names an OrderType value into a sort encoding option carrying that
 * order; the base enum converter is bound to OrderType.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonNumberSortEncodingOptionConverter : _BaseJsonNumberEnumConverter<ISortEncodingOption>
    {
        public _JsonNumberSortEncodingOptionConverter(bool strictMode) : base(strictMode, typeof(OrderType))
        {
        }

        public override ISortEncodingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var value = json._toEnumValueOrNull(typeof(OrderType));
            if (value != null)
            {
                // No inherited property is supplied, matching the null passed by the other number
                // converters.
                var inheritProperty = default(JsonElement?);
                var order = value.Value._enumValueToEnum<OrderType>(typeof(OrderType));
                return new _SortEncodingOption(inheritProperty, context._strictMode) 
                { 
                    order = order
                };
            }
            // A number outside OrderType gives null rather than an option, so callers must handle
            // a missing result.
            return null;
        }
    }
}
