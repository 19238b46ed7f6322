/*
 * Bundles a list of plot options with a points config that carries axes. Each _PlotOption has its
 * own points property, so plots can nest to any depth through this type. The constructor resets
 * both fields, builds the base with no option and applies any JSON element through JsonOption.to
 * with strictMode.
 */
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;


namespace GrapeCity.DataVisualization.Options
{
    public class _PlotPointsOption : _Option, IPlotPointsOption
	{
        private List<IPlotOption> _plots;
        private IPlotPointsConfigOption _config;

        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_PlotOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_PlotOption")]
        public List<IPlotOption> plots
        {
            get
            {
                return this._plots;
            }
            set
            {
                // The caller's list reference is stored, not a copy, so later changes to that list
                // show through plots.
                if (this._plots != value)
                {
                    this._plots = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PlotPointsConfigOption")]
        public IPlotPointsConfigOption config
        {
            get
            {
                return this._config;
            }
            set
            {
                if (this._config != value)
                {
                    this._config = value;
                }
            }
        }

        public _PlotPointsOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
			this._plots = null;
			this._config = null;
			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}
}
