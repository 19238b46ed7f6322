/*
 * Backs options that accept the strings "number" or "auto", passing both names and
 * InvalidOptionValue to the base string-enum converter; _fromJson returns null for every input.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonStringAutoNumberConverter :
		_BaseJsonStringEnumConverter<double?>
	{
		public _JsonStringAutoNumberConverter(bool strictMode) : base(
			strictMode,
			new List<string> { "number", "auto" },
			ErrorCode.InvalidOptionValue
		)
		{
		}
		public override double? _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			return null;
		}
	}
}
