/*
 * Wraps a JSON number in a value option of type Percentage, storing it unscaled, so 0.5 stays 0.5.
 * The option's strict mode comes from the deserializer context.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberPercentageValueOptionConverter : _BaseJsonNumberConverter<IValueOption>
	{
		public _JsonNumberPercentageValueOptionConverter(bool strictMode) : base(strictMode)
		{
		}

		// _fromJson：
		public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			var numberValue = _JsonElementExtension._getNumber(json);
			{
				return new _ValueOption(null, context._strictMode) { type = ValueOptionType.Percentage, value = numberValue };
			}
		}
	}
}
