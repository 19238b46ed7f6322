/*
 * Extends the shared style option with an icon color, whose converters accept null, a string or an
 * object, and which stays null until a supplied JSON element is applied.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;

	public class _LegendStyleOption : _StyleOption, ILegendStyleOption
	{
		private IColorOption m_iconColor;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), true)]
		public IColorOption iconColor
		{
			get { return this.m_iconColor; }
			// The write is skipped only when the stored color is non-null and equal to the new
			// one.
			set { if ((this.m_iconColor != null && this.m_iconColor == value) == false) { this.m_iconColor = value; } }
		}


		public _LegendStyleOption(JsonElement? option = null, bool? strictMode = null)
			: base(default(JsonElement?), strictMode)
		{
			this.m_iconColor = default(IColorOption);

			if (option != null) { c._setOption(this, option, strictMode); }
		}


	}
}
