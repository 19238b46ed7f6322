/*
 * Defines a linear trendline overlay whose type reads back as linear, with an optional forecast
 * option and an optional nullable intercept. The constructor sets the type before applying any
 * JSON, so the type stays linear afterwards.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
	public class _LinearTrendlineOverlayOption : _TrendlineOverlayOption, ILinearTrendlineOverlayOption
	{

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
		public override string type
		{
			// Returns the base-held __type. The empty setter ignores writes, so only the
			// constructor's assignment counts.
			get => __type;
			set
			{ }
		}

		ITrendlineForecastOption _forecast = null;
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, nameof(_TrendlineForecastOption))]
		public ITrendlineForecastOption forecast
		{
			get
			{
				return _forecast;
			}
			set
			{
				// Compares references, so the forecast object is stored as given, without copying.
				if (_forecast != value)
				{
					_forecast = value;
				}
			}
		}

		double? _intercept = null;
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		public double? intercept
		{
			get
			{
				return _intercept;
			}
			set
			{
				var oldValue = _intercept;
				var newValue = value;
				if (oldValue != newValue)
				{
					_intercept = value;
				}
			}
		}

		public _LinearTrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			// Assigned before JsonOption.to runs, so the type is already in place while the
			// properties are populated.
			__type = "linear";
			_forecast = null;
			_intercept = null;

			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}

}
