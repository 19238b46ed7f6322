/*
 * Holds how far a trendline extends forward and backward. Both are validated numbers that default
 * to 0 and can be filled from JSON.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;
	using System;
	public class _TrendlineForecastOption : _Option, ITrendlineForecastOption
	{
		private Double _forwardPeriod;
		private Double _backwardPeriod;

		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberValidator), true, 0, null, true)]
		public Double backwardPeriod
		{
			get
			{
				return this._backwardPeriod;
			}

			set
			{
				// The setter stores what validate returns with no change check, so each assignment
				// writes the field, even when the value is the same.
				value = new _NumberValidator(true, 0d, default(double?), true, false).validate(value, nameof(backwardPeriod), this);
				this._backwardPeriod = value;
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberValidator), true, 0, null, true)]
		public Double forwardPeriod
		{
			get
			{
				return this._forwardPeriod;
			}

			set
			{
				value = new _NumberValidator(true, 0d, default(double?), true, false).validate(value, nameof(forwardPeriod), this);
				this._forwardPeriod = value;
			}
		}

		/// <summary>
		/// With no JSON, both periods stay 0. JsonOption.to runs after the defaults, so its values
		/// replace them.
		/// </summary>
		public _TrendlineForecastOption(Nullable<JsonElement> option = null, Nullable<Boolean> strictMode = null) : base(null, strictMode)
		{
			this._forwardPeriod = 0d;
			this._backwardPeriod = 0d;
			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}
}
