/*
 * Wraps a JSON number in a value option of type Pixel, storing the number as read. Strict mode
 * comes from the deserializer context rather than the converter's constructor argument.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberPixelValueOptionConverter : _BaseJsonNumberConverter<IValueOption>
	{
		public _JsonNumberPixelValueOptionConverter(bool strictMode) : base(strictMode)
		{
		}

		// _fromJson：
		public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			var numberValue = _JsonElementExtension._getNumber(json);
			{
				return new _ValueOption(null, context._strictMode) { type = ValueOptionType.Pixel, value = numberValue };
			}
		}
	}
}
