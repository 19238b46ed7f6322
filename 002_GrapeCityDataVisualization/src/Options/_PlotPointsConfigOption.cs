/*
 * Holds the axes list for a points option. The constructor clears the list, builds the base with
 * no option, and passes any JSON element it is given, with strictMode, to JsonOption.to.
 */
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _PlotPointsConfigOption : _Option, IPlotPointsConfigOption
	{
		private List<IAxisOption> _axes;

        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_AxisOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_AxisOption")]
        public List<IAxisOption> axes
        {
            get
            {
                return this._axes;
            }
            set
            {
                // The comparison is by reference only, and assigning null clears the list.
                if (this._axes != value)
                {
                    this._axes = value;
                }
            }
        }

        public _PlotPointsConfigOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
			this._axes = null;
			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}
}
