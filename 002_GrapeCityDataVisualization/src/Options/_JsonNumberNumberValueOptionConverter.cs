/*
 * Wraps a JSON number in a value option of type Number, keeping the number as read. The new
 * option's strict mode comes from the deserializer context, not from the flag passed to this
 * converter's constructor.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberNumberValueOptionConverter : _BaseJsonNumberConverter<IValueOption>
	{
		public _JsonNumberNumberValueOptionConverter(bool strictMode) : base(strictMode)
		{
		}

		// _fromJson：
		public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			var numberValue = _JsonElementExtension._getNumber(json);
			{
				return new _ValueOption(null, context._strictMode) { type = ValueOptionType.Number, value = numberValue };
			}
		}
	}
}
