/*
 * Adds an optional aggregate to the base encoding option, read from JSON as an enum name or
 * number, and null until a supplied element is applied.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;

	public class _LightnessEncodingOption : _EncodingOption, ILightnessEncodingOption
	{
		private Aggregate? m_aggregate;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
		public Aggregate? aggregate
		{
			get { return this.m_aggregate; }
			// Lifted enum equality counts null and null as equal, so the write is skipped only
			// when nothing would change.
			set { if ((this.m_aggregate == value) == false) { this.m_aggregate = value; } }
		}


		public _LightnessEncodingOption(JsonElement? option = null, bool? strictMode = null)
			: base(default(JsonElement?), strictMode)
		{
			this.m_aggregate = default(Aggregate?);

			if (option != null) { c._setOption(this, option, strictMode); }
		}


	}
}
