/*
 * Carries a minimum and a maximum lightness for a lightness legend. Each is nullable and passes
 * through a _NumberOrNullValidator constructed with 0 and 1 among its arguments before storage.
 * The constructor clears both and then applies an optional JSON element through JsonOption.to.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
	public class _LightnessLegendArgumentsOption : _Option, ILightnessLegendArgumentsOption
	{

		double? _minLightness = null;
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
		[Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
		public double? minLightness
		{
			get
			{
				return _minLightness;
			}
			set
			{
				// The validator arguments mirror the attribute (false, 0, 1, true), and the setter
				// stores validate's result rather than the raw value. minLightness and
				// maxLightness are validated independently of each other.
				value = new _NumberOrNullValidator(false, 0, 1, true, false, false, false).validate(value, "minLightness", this);
				if (_minLightness == null || _minLightness != value)
				{
					_minLightness = value;
				}
			}
		}

		double? _maxLightness = null;
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
		[Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
		public double? maxLightness
		{
			get
			{
				return _maxLightness;
			}
			set
			{
				// Validated the same way as minLightness, under the name maxLightness.
				value = new _NumberOrNullValidator(false, 0, 1, true, false, false, false).validate(value, "maxLightness", this);
				if (_maxLightness == null || _maxLightness != value)
				{
					_maxLightness = value;
				}
			}
		}

		public _LightnessLegendArgumentsOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_minLightness = null;
			_maxLightness = null;

			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}

}
