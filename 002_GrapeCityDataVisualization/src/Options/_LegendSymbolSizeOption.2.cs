/*
 * Holds an optional legend symbol width and height, each run through a _NumberOrNullValidator on
 * every property write, with values taken from a JSON element after both fields are reset to null.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;

	public class _LegendSymbolSizeOption : _Option, ILegendSymbolSizeOption
	{
		private double? m_width;
		private double? m_height;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), true, 0)]
		public double? width
		{
			get { return this.m_width; }
			set
			{
				// The validator's return value, not the raw input, is what gets compared and
				// stored; its constructor arguments true and 0 match the Validator attribute
				// above.
				value = new _NumberOrNullValidator(true, 0, null, false, false, false, false).validate(value, "width", this);
				if ((this.m_width.HasValue && this.m_width == value) == false) { this.m_width = value; }
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), true, 0)]
		public double? height
		{
			get { return this.m_height; }
			set
			{
				value = new _NumberOrNullValidator(true, 0, null, false, false, false, false).validate(value, "height", this);
				if ((this.m_height.HasValue && this.m_height == value) == false) { this.m_height = value; }
			}
		}


		public _LegendSymbolSizeOption(JsonElement? option = null, bool? strictMode = null)
			: base(default(JsonElement?), strictMode)
		{
			// These direct field writes bypass the validator, so the starting null is never
			// checked.
			this.m_width = default(double?);
			this.m_height = default(double?);

			if (option != null) { c._setOption(this, option, strictMode); }
		}


	}
}
