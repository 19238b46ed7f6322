/*
 * Holds the two lengths of a smart-label connecting line. Both start at 15, and JSON applied
 * afterwards overrides them.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class _EChartsSmartDataLabelConnectingLineOption : _StyleOption, IBelrovanRadialPlotSmartDataLabelConnectingLineOption, IStyleOption, IOption
	{
		public _EChartsSmartDataLabelConnectingLineOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			this.length = 15;
			this.length2 = 15;
			if (option.HasValue)
			{
				JsonOption.to(this, option, strictMode);
			}
		}

		[_JsonDeserializerConverter(typeof(_NumberConverter), true, 15)]
		public double length
		{
			get => this._length;
			set
			{
				// No validation is done here, so any double is stored, including negative values.
				if (this._length != value)
				{
					this._length = value;
				}
			}
		}

		private double _length;
		private double _length2;

		[_JsonDeserializerConverter(typeof(_NumberConverter), true, 15)]
		public double length2
		{
			get => this._length2;
			set
			{
				if (this._length2 != value)
				{
					this._length2 = value;
				}
			}
		}
	}
}
