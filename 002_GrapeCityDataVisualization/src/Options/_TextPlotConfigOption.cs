/*
 * Holds a format string, a category text style and four spacing numbers: series, category, symbol
 * and dimension. Each property has JSON converter attributes. Each numeric setter runs its value
 * through a _NumberValidator before storing it. The constructor sets defaults first and then fills
 * the properties from an optional JSON element.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;
	using System;
	public class _TextPlotConfigOption : _Option, ITextPlotConfigOption
	{
		/// <summary>
		/// Null until set. The setter stores any string, including null.
		/// </summary>
		private string _format;
		private ITextStyleOption _categoryStyle;
		private Double _seriesSpace;
		private Double _categorySpace;
		private Double _symbolSpace;
		private Double _dimensionSpace;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
		public string format
		{
			get
			{
				return this._format;
			}

			set
			{
				if (this._format != value)
				{
					this._format = value;
				}
			}
		}

		/// <summary>
		/// The attributes pair a null converter with an object converter that names
		/// _TextStyleOption, so a JSON object here is read as a text style.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
		public ITextStyleOption categoryStyle
		{
			get
			{
				return this._categoryStyle;
			}

			set
			{
				if (this._categoryStyle != value)
				{
					this._categoryStyle = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberValidator), true, 0, null, true)]
		public Double symbolSpace
		{
			get
			{
				return this._symbolSpace;
			}

			set
			{
				// The stored value is whatever validate returns, not the raw input, so the
				// validator (built with 0 and a null second bound) decides the final symbolSpace.
				// The other three spacing setters follow the same pattern.
				value = new _NumberValidator(true, 0d, default(double?), true, false).validate(value, nameof(symbolSpace), this);
				if (this._symbolSpace != value)
				{
					this._symbolSpace = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberValidator), true, 0, null, true)]
		public Double seriesSpace
		{
			get
			{
				return this._seriesSpace;
			}

			set
			{
				value = new _NumberValidator(true, 0d, default(double?), true, false).validate(value, nameof(seriesSpace), this);
				if (this._seriesSpace != value)
				{
					this._seriesSpace = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberValidator), true, 0, null, true)]
		public Double categorySpace
		{
			get
			{
				return this._categorySpace;
			}

			set
			{
				value = new _NumberValidator(true, 0d, default(double?), true, false).validate(value, nameof(categorySpace), this);
				if (this._categorySpace != value)
				{
					this._categorySpace = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberValidator), true, 0, null, true)]
		public Double dimensionSpace
		{
			get
			{
				return this._dimensionSpace;
			}

			set
			{
				value = new _NumberValidator(true, 0d, default(double?), true, false).validate(value, nameof(dimensionSpace), this);
				if (this._dimensionSpace != value)
				{
					this._dimensionSpace = value;
				}
			}
		}

		/// <summary>
		/// The base gets null instead of option, so no JSON is applied before the fields below get
		/// their defaults. JsonOption.to runs last, so its values replace the defaults. With option
		/// null, all four spacings stay 0, and format and categoryStyle stay null.
		/// </summary>
		public _TextPlotConfigOption(Nullable<JsonElement> option = null, Nullable<Boolean> strictMode = null) : base(null, strictMode)
		{
			this._format = null;
			this._categoryStyle = null;
			this._seriesSpace = 0d;
			this._categorySpace = 0d;
			this._symbolSpace = 0d;
			this._dimensionSpace = 0d;
			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}
}
