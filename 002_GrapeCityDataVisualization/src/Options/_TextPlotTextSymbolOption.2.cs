/*
 * Describes a symbol by a shape string, a style object and an optional width and height, each with
 * JSON converters. Two routes write the fields. The public properties validate width and height
 * and ignore a null style. The _get/_set method pairs read and write the fields directly with no
 * check. clone builds a separate instance and passes the style through a clone maker.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;
	using System;
	public class _TextPlotTextSymbolOption : _Option, ITextPlotTextSymbolOption, ICloneable<ITextPlotTextSymbolOption>
	{
		private string _shape;
		private IStyleOption _style;
		/// <summary>
		/// Nullable, so a symbol can carry no explicit width; the constructor leaves it null.
		/// </summary>
		private Double? _width;
		private Double? _height;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), true, 0, null, true)]
		public Double? height
		{
			get
			{
				return this._height;
			}

			set
			{
				value = new _NumberOrNullValidator(true, 0d, default(double?), true, false, false, false).validate(value, nameof(height), this);
				if (this._height != value)
				{
					this._height = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), true, 0, null, true)]
		public Double? width
		{
			get
			{
				return this._width;
			}

			set
			{
				value = new _NumberOrNullValidator(true, 0d, default(double?), true, false, false, false).validate(value, nameof(width), this);
				if (this._width != value)
				{
					this._width = value;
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
				// A null value is dropped, so this property can never clear a style once one is
				// set; only _setStyle(null) can.
				if (value != null)
				{
					this._style = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
		public string shape
		{
			get
			{
				return this._shape;
			}

			set
			{
				if (this._shape != value)
				{
					this._shape = value;
				}
			}
		}

		public string _getShape()
		{
			return _shape;
		}

		public void _setShape(string value)
		{
			_shape = value;
		}

		public IStyleOption _getStyle()
		{
			return this._style;
		}

		/// <summary>
		/// Writes the field directly, skipping the null check that the style property applies.
		/// </summary>
		public void _setStyle(IStyleOption value)
		{
			this._style = value;
		}

		public Double? _getWidth()
		{
			return this._width;
		}

		/// <summary>
		/// Like the other _set methods, this skips the validator that the width property runs.
		/// </summary>
		public void _setWidth(Double? value)
		{
			this._width = value;
		}

		public Double? _getHeight()
		{
			return this._height;
		}

		public void _setHeight(Double? value)
		{
			this._height = value;
		}

		public _TextPlotTextSymbolOption(Nullable<JsonElement> option = null, Nullable<Boolean> strictMode = null) : base(null, strictMode)
		{
			this._shape = null;
			this._width = null;
			this._style = null;
			this._height = null;
			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}

		/// <summary>
		/// The copy keeps the same strict mode and option source. Shape, width and height are
		/// copied as values. The style is handed to _StyleOptionCloneMaker's _cloneOf instead of
		/// being shared by reference, and a null style stays null.
		/// </summary>
		public ITextPlotTextSymbolOption clone()
		{
			var result = new _TextPlotTextSymbolOption(null, this._strictMode);
			result._setOption(option());
			result._shape = this._shape;
			result._height = this._height;
			result._width = this._width;
			result._style = this._style != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(this._style) : null;
			return result;
		}
	}
}
