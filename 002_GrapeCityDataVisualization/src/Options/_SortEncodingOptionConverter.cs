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
        if (json._isNull()) return null;
        if (json._isObject()) return _JsonOptionReader._readOption<_SortEncodingOption>(new _SortEncodingOption(null, context._strictMode), json, context);

        if (json._isString())
        {
            var orderOrNull = _AnyTypeExtension._toEnumValueOrNull(json, typeof(OrderType));
            if(orderOrNull.HasValue)
            {
                var order = _NativeExtension._enumValueToEnum<OrderType>(orderOrNull.Value, typeof(OrderType));
                return new _SortEncodingOption(null, context._strictMode) { order = order };
            }

            _processError(json, context, ErrorCode.AN0103);
            return null;
        }

        if (json._isNumber())
        {
            var orderOrNull = _AnyTypeExtension._toEnumValueOrNull(json, typeof(OrderType));
            if (orderOrNull.HasValue)
            {
                var order = _NativeExtension._enumValueToEnum<OrderType>(orderOrNull.Value, typeof(OrderType));
                return new _SortEncodingOption(null, context._strictMode) { order = order };
            }

            _processError(json, context, ErrorCode.AN0103);
            return null;
        }

        _processError(json, context, ErrorCode.AN0103);
        return null;
    }
}
