/*
 * Describes a logarithmic trendline overlay whose type tag is fixed and whose only extra setting
 * is an optional forecast object. As with the sibling options, defaults are set before any given
 * JSON is applied through _setOption. The forecast converter builds a _TrendlineForecastOption
 * from a JSON object.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _LogarithmicTrendlineOverlayOption : _TrendlineOverlayOption, ILogarithmicTrendlineOverlayOption
    {
        ITrendlineForecastOption _forecast;

        public _LogarithmicTrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            __type = "logarithmicTrendline";
            _forecast = null;
            if (option == null) return;
            this._setOption(option.Value, strictMode);
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get
            {
                return __type;
            }
            // The setter is empty, so deserializing or assigning a type value leaves the tag that
            // the constructor set.
            set
            {
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TrendlineForecastOption")]
        public ITrendlineForecastOption forecast
        {
            get { return _forecast; }
            set
            {
                if (_forecast == value) return;
                _forecast = value;
            }
        }
    }
}
