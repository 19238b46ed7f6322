/*
 * Builds a padding option from one JSON number by applying the same pixel value to all four sides.
 * The option's strict mode comes from the deserializer context.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	using ValueOptionExtension = _ValueOptionExtension;
	public class _JsonNumberPaddingOptionConverter : _BaseJsonNumberConverter<IPaddingOption>
	{
		public _JsonNumberPaddingOptionConverter(bool strictMode) : base(strictMode)
		{
		}

		// _fromJson：
		public override IPaddingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			var numberValue = _JsonElementExtension._getNumber(json);
			{
				// One value option is built from the number and its source element, and that
				// single instance is assigned to all four sides rather than four separate copies.
				var valueOption = ValueOptionExtension._pixelValueOption(numberValue, json);
				var paddingOption = new _PaddingOption(null, context._strictMode);
				paddingOption.left = valueOption;
				paddingOption.right = valueOption;
				paddingOption.top = valueOption;
				paddingOption.bottom = valueOption;
				return paddingOption;
			}
		}
	}
}
