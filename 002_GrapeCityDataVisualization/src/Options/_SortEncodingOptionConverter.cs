/*
 * Builds a sort encoding option from JSON given either as a full object or as a bare order value.
 * A string or number is looked up in OrderType and becomes an option with only its order set,
 * while an object is read through JsonOption.to. Null returns null, and anything that does not
 * match is reported with AN0103 and returns null.
 */
namespace GrapeCity.DataVisualization.Options;

using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

public class _SortEncodingOptionConverter : _BaseOptionConverter<ISortEncodingOption>
{
    public _SortEncodingOptionConverter(bool strictMode) : base(strictMode)
    {
    }

    public override ISortEncodingOption? _fromJson(JsonElement json, Chart.IJsonDeserializerContext context)
    {
        if (_JsonElementExtension._isNull(json)) return null;
        if (_JsonElementExtension._isObject(json)) return JsonOption.to(new _SortEncodingOption(null, context._strictMode), json, context);

        if (_JsonElementExtension._isString(json))
        {
            // A string that names no OrderType member gives no value and falls through to the
            // error.
            var orderOrNull = _EnumExtension._toEnumValueOrNull(json, typeof(OrderType));
            if(orderOrNull.HasValue)
            {
                var order = _EnumExtension._enumValueToEnum<OrderType>(orderOrNull.Value, typeof(OrderType));
                return new _SortEncodingOption(null, context._strictMode) { order = order };
            }

            _processError(json, context, ErrorCode.AN0103);
            return null;
        }

        if (_JsonElementExtension._isNumber(json))
        {
            // Numbers go through the same lookup as strings, so an order may also be given as a
            // numeric enum value.
            var orderOrNull = _EnumExtension._toEnumValueOrNull(json, typeof(OrderType));
            if (orderOrNull.HasValue)
            {
                var order = _EnumExtension._enumValueToEnum<OrderType>(orderOrNull.Value, typeof(OrderType));
                return new _SortEncodingOption(null, context._strictMode) { order = order };
            }

            _processError(json, context, ErrorCode.AN0103);
            return null;
        }

        _processError(json, context, ErrorCode.AN0103);
        return null;
    }
}
