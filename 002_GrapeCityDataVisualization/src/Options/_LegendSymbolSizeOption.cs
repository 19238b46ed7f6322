/*
 * Describes a legend symbol's width and height. Each is a nullable number that is run through a
 * _NumberOrNullValidator before it is stored. The constructor clears both sizes and then applies
 * an optional JSON element through JsonOption.to.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
	/// <summary>
	/// LegendSymbolSizeOption
	/// </summary>
	public class _LegendSymbolSizeOption : _Option, ILegendSymbolSizeOption
	{
		double? _width = null;
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), true, 0)]
		public double? width
		{
			get
			{
				return _width;
			}
			set
			{
				// The validator is built with the same leading arguments as the Validator
				// attribute above (true, 0). What validate returns, not the raw input, is what
				// gets stored.
				value = new _NumberOrNullValidator(true, 0, null, false, false, false, false).validate(value, "width", this);
				if (_width == null || _width != value)
				{
					_width = value;
				}
			}
		}

		double? _height = null;
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), true, 0)]
		public double? height
		{
			get
			{
				return _height;
			}
			set
			{
				// Validated exactly like width, but reported under the name height.
				value = new _NumberOrNullValidator(true, 0, null, false, false, false, false).validate(value, "height", this);
				if (_height == null || _height != value)
				{
					_height = value;
				}
			}
		}

		public _LegendSymbolSizeOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_width = null;
			_height = null;

			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}
}
