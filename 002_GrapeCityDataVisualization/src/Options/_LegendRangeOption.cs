/*
 * Holds a legend range entry with an optional title and an optional numeric upper value named to,
 * both null until set. The constructor clears both and, when a JSON element is given, hands it to
 * JsonOption.to to fill the properties.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
	public class _LegendRangeOption : _Option, ILegendRangeOption
	{

		string _title = null;
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
		public string title
		{
			get
			{
				return _title;
			}
			set
			{
				// The guard skips only a write of an equal value, so _title always ends up equal
				// to value.
				if (this._title == null || this._title != value)
				{
					this._title = value;
				}
			}
		}

		double? _to = null;
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		public double? to
		{
			get
			{
				return _to;
			}
			set
			{
				if (_to == null || _to != value)
				{
					_to = value;
				}
			}
		}

		public _LegendRangeOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_title = null;
			_to = null;

			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}

}
