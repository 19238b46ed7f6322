/*
 * Turns a JSON number into a sort encoding option whose order is the matching OrderType member.
 * The base enum converter is set up with the OrderType enum.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberSortEncodingOptionConverter : _BaseJsonNumberEnumConverter<ISortEncodingOption>
	{
		public _JsonNumberSortEncodingOptionConverter(bool strictMode) : base(strictMode, typeof(OrderType))
		{
		}

		// _fromJson：
		public override ISortEncodingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			var enumValue = _EnumExtension._toEnumValueOrNull(json, typeof(OrderType));
			if (enumValue != null)
			{
				var order = _EnumExtension._enumValueToEnum<OrderType>(enumValue.Value, typeof(OrderType));
				return new _SortEncodingOption(null, context._strictMode) { order = order };
			}
			// A number that matches no OrderType member yields null instead of an option.
			return null;
		}
	}
}
