/*
 * Turns one JSON number into a margin option with that number on left, right, top and bottom, so
 * 10 yields a margin of 10 on every side. The option takes its strict mode from the deserializer
 * context.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberMarginOptionConverter : _BaseJsonNumberConverter<IMarginOption>
	{
		public _JsonNumberMarginOptionConverter(bool strictMode) : base(strictMode)
		{
		}

		// _fromJson：
		public override IMarginOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			var numberValue = _JsonElementExtension._getNumber(json);
			{
				return new _MarginOption(null, context._strictMode) { left = numberValue, right = numberValue, top = numberValue, bottom = numberValue };
			}
		}
	}
}
