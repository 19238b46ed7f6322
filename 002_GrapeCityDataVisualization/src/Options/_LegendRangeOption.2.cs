/*
 * Holds a legend range's optional title and upper bound to, both starting null and filled from a
 * JSON element only when the constructor is given one.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;

	public class _LegendRangeOption : _Option, ILegendRangeOption
	{
		private string m_title;
		private double? m_to;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
		public string title
		{
			get { return this.m_title; }
			set { if ((this.m_title != null && this.m_title == value) == false) { this.m_title = value; } }
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		public double? to
		{
			get { return this.m_to; }
			set { if ((this.m_to.HasValue && this.m_to == value) == false) { this.m_to = value; } }
		}


		public _LegendRangeOption(JsonElement? option = null, bool? strictMode = null)
			: base(default(JsonElement?), strictMode)
		{
			this.m_title = default(string);
			this.m_to = default(double?);

			// The base receives no element, so the option is applied here, after the null resets
			// above; if the base applied it, those resets would wipe the values it set.
			if (option != null) { c._setOption(this, option, strictMode); }
		}


	}
}
