/*
 * Extends the shared style option with an icon color that may be null. The constructor clears it
 * and then, if a JSON element is supplied, lets JsonOption.to populate the properties from it.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
	public class _LegendStyleOption : _StyleOption, ILegendStyleOption
	{
		IColorOption _iconColor = null;
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), true)]
		public IColorOption iconColor
		{
			get
			{
				return _iconColor;
			}
			set
			{
				// The check skips only an equal write; the field always ends up holding value.
				if (_iconColor == null|| _iconColor != value)
				{
					_iconColor = value;
				}
			}
		}

		public _LegendStyleOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_iconColor = null;

			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}

}
