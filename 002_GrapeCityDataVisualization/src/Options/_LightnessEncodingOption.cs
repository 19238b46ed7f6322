/*
 * Adds an optional aggregate choice to the shared encoding option. The attributes list null,
 * string-enum and number-enum converters for Aggregate. The constructor clears the value and fills
 * it from JSON when one is given.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
	public class _LightnessEncodingOption : _EncodingOption, ILightnessEncodingOption
	{
		Aggregate? _aggregate = null;
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
		public Aggregate? aggregate
		{
			get
			{
				return _aggregate;
			}
			set
			{
				var oldValue = _aggregate;
				var newValue = value;
				// Lifted comparison of the nullable enums treats two nulls as equal, so assigning
				// null over null writes nothing.
				if (oldValue != newValue)
				{
					_aggregate = value;
				}
			}
		}

		public _LightnessEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_aggregate = null;

			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}
}
