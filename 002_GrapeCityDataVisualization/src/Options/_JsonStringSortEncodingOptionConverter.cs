/*
 * Turns a JSON string that names an OrderType member into a sort encoding option carrying that
 * order. _canConvert checks only membership in OrderType, and the schema lists the string values
 * of OrderType. The enumValues and errorCode arguments therefore reach only the base converter.
 */
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
  public class _JsonStringSortEncodingOptionConverter : _BaseJsonStringEnumConverter<ISortEncodingOption>
  {
    public _JsonStringSortEncodingOptionConverter(bool strictMode, List<string> enumValues = null, ErrorCode errorCode = ErrorCode.UnexpectedValue)
      : base(strictMode, enumValues, errorCode)
    {
    }

    /** @override */
    public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
    {
      return _isValidEnumTypeMember(typeof(OrderType), json, context);
    }

    /** @override */
    public override ISortEncodingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
      OrderType order;
      JsonElement? arg = null;
      // A string that is not an OrderType member gives a null enum value, and the method then
      // returns null instead of throwing.
      int? enumValue = _EnumExtension._toEnumValueOrNull(json, typeof(OrderType));
      if (enumValue != null)
      {
        order = _EnumExtension._enumValueToEnum<OrderType>(enumValue.Value, typeof(OrderType));
        return new _SortEncodingOption(arg, context._strictMode) { order = order };
      }

      return null;
    }

    /** @override */
    protected override IJsonSchemaStringEnumDescription _createJsonSchemaDescription()
    {
      return new _JsonSchemaStringEnumDescription(_EnumExtension._getEnumStringValues(typeof(OrderType)));
    }
  }
}
