/*
 * Describes a linear gradient color as a list of color stops plus an optional angle, with a type
 * that always reports linearGradient. The constructor resets both fields and then applies a JSON
 * element if one is given; clone builds a new instance with the same strict mode and its own stop
 * list.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;
	using GrapeCity.DataVisualization.TypeScript;

	public class _LinearGradientOption : _Option, ILinearGradientOption
	{
		private System.Collections.Generic.List<IColorStopOption> m_colorStops;
		private double? m_angle;

		/// <summary>
		/// The setter discards its value, so type cannot be changed away from linearGradient.
		/// </summary>
		public ColorOptionType type { get { return ColorOptionType.linearGradient; } set { return; } }

		[_JsonDeserializerConverter(typeof(_JsonArrayColorStopOptionArrayConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectColorStopOptionArrayConverter), true)]
		public System.Collections.Generic.List<IColorStopOption> colorStops
		{
			get { return this.m_colorStops; }
			set { if ((this.m_colorStops != null && this.m_colorStops == value) == false) { this.m_colorStops = value; } }
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberLinearGradientAngleConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringLinearGradientAngleConverter), true)]
		public double? angle
		{
			get { return this.m_angle; }
			set { if ((this.m_angle == value) == false) { this.m_angle = value; } }
		}


		public _LinearGradientOption(JsonElement? option = null, bool? strictMode = null)
			: base(default(JsonElement?), strictMode)
		{
			this.m_colorStops = default(System.Collections.Generic.List<IColorStopOption>);
			this.m_angle = default(double?);

			if (option != null) { c._setOption(this, option, strictMode); }
		}

		public ILinearGradientOption clone()
		{
			_LinearGradientOption r = new _LinearGradientOption(default(JsonElement?), _strictMode);
			r.m_angle = this.m_angle;
			r._setOption(option());
			// With no stops, r keeps the null its constructor set; otherwise each non-null stop
			// goes through ci.a._cloneOf and null entries stay null, so the clone never shares
			// this list instance and any colorStops left on r by _setOption are replaced.
			if (this.m_colorStops != null)
			{
				var list_colorStops = new System.Collections.Generic.List<IColorStopOption>();
				foreach (var value in this.m_colorStops)
				{
					list_colorStops.push(value == null ? null : ci.a._cloneOf(value));
				}
				r.m_colorStops = list_colorStops;
			}

			return r;
		}
	}
}
