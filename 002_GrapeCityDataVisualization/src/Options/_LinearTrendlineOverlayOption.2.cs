/*
 * Describes a linear trendline overlay: it fixes its type string to linearTrendline and adds an
 * optional intercept and forecast option, all set before a supplied JSON element is applied.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;

	public class _LinearTrendlineOverlayOption : _TrendlineOverlayOption, ILinearTrendlineOverlayOption
	{
		private double? m_intercept;
		private ITrendlineForecastOption m_forecast;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
		public override string type { get { return this.__type; } set { return; } }

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TrendlineForecastOption")]
		public ITrendlineForecastOption forecast
		{
			get { return this.m_forecast; }
			// The write is skipped only when the stored forecast is non-null and equal to the new
			// one.
			set { if ((this.m_forecast != null && this.m_forecast == value) == false) { this.m_forecast = value; } }
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		public double? intercept
		{
			get { return this.m_intercept; }
			set { if ((this.m_intercept.HasValue && this.m_intercept == value) == false) { this.m_intercept = value; } }
		}


		public _LinearTrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null)
			: base(default(JsonElement?), strictMode)
		{
			// Set before the element is applied, so the type is already linearTrendline when
			// c._setOption runs.
			this.__type = "linearTrendline";
			this.m_intercept = default(double?);
			this.m_forecast = default(ITrendlineForecastOption);

			if (option != null) { c._setOption(this, option, strictMode); }
		}


	}
}
