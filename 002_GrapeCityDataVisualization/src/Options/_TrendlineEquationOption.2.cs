/*
 * Adds an equation text, a style and an optional left and top position to the trendline text
 * options. None of these four properties has a validator. The constructor sets all four to null
 * and then applies the JSON through _initFrom.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;
	using System;
	public class _TrendlineEquationOption : _TrendlineTextOption, ITrendlineEquationOption
	{
		private string _equationText;
		private IStyleOption _style;
		private double? _left;
		private double? _top;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
		public string equationText
		{
			get
			{
				return this._equationText;
			}

			set
			{
				if (this._equationText != value)
				{
					this._equationText = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
		public IStyleOption style
		{
			get
			{
				return this._style;
			}

			set
			{
				if (this._style != value)
				{
					this._style = value;
				}
			}
		}

		/// <summary>
		/// No range check here, unlike the spacing options, so negative positions and null are both
		/// stored as given.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		public double? left
		{
			get
			{
				return this._left;
			}

			set
			{
				if (_left != value)
				{
					this._left = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		public double? top
		{
			get
			{
				return this._top;
			}

			set
			{
				if (_top != value)
				{
					this._top = value;
				}
			}
		}

		/// <summary>
		/// The base receives null, so the JSON is applied only here, after the four fields are
		/// reset to null. JSON values therefore win over the defaults.
		/// </summary>
		public _TrendlineEquationOption(Nullable<JsonElement> option = null, Nullable<Boolean> strictMode = null) : base(null, strictMode)
		{
			this._equationText = null;
			this._top = null;
			this._style = null;
			this._left = null;
			if (option != null)
			{
				_initFrom(this, option, strictMode);
			}
		}
	}
}
