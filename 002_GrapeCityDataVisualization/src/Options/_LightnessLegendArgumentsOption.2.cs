/*
 * Holds the lower and upper lightness bounds for a lightness legend, each passed through a
 * _NumberOrNullValidator built with false, 0, 1 and true on every write; the fields start null and
 * are filled from a JSON element when one is given.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;

	public class _LightnessLegendArgumentsOption : _Option, ILightnessLegendArgumentsOption
	{
		private double? m_minLightness;
		private double? m_maxLightness;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
		[Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
		public double? minLightness
		{
			get { return this.m_minLightness; }
			set
			{
				// Only the validated result is compared and stored, and each bound is validated on
				// its own; this setter does not compare it with maxLightness.
				value = new _NumberOrNullValidator(false, 0, 1, true, false, false, false).validate(value, "minLightness", this);
				if ((this.m_minLightness.HasValue && this.m_minLightness == value) == false) { this.m_minLightness = value; }
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
		[Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
		public double? maxLightness
		{
			get { return this.m_maxLightness; }
			set
			{
				value = new _NumberOrNullValidator(false, 0, 1, true, false, false, false).validate(value, "maxLightness", this);
				if ((this.m_maxLightness.HasValue && this.m_maxLightness == value) == false) { this.m_maxLightness = value; }
			}
		}


		public _LightnessLegendArgumentsOption(JsonElement? option = null, bool? strictMode = null)
			: base(default(JsonElement?), strictMode)
		{
			this.m_minLightness = default(double?);
			this.m_maxLightness = default(double?);

			// Applied last so the null resets above cannot overwrite values read from the element.
			if (option != null) { c._setOption(this, option, strictMode); }
		}


	}
}
