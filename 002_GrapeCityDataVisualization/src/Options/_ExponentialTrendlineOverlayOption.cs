/*
 * Trendline overlay option with type fixed to "exponential", an optional intercept and an optional
 * forecast object. Both start null; intercept goes through an _InterceptValidator on assignment,
 * while forecast is stored as given. JSON, when supplied, is applied by JsonOption.to after these
 * defaults.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _ExponentialTrendlineOverlayOption : _TrendlineOverlayOption, IExponentialTrendlineOverlayOption
    {
        private double? _intercept = null;
        private ITrendlineForecastOption _forecast = null;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get
            {
                return __type;
            }
            // Assignments are ignored, so type reads whatever __type holds, set to "exponential"
            // in the constructor.
            set
            {
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TrendlineForecastOption")]
        public ITrendlineForecastOption forecast
        {
            get
            {
                return _forecast;
            }
            set
            {
                if (_forecast != value)
                {
                    // The forecast object is kept by reference, so later changes made through the
                    // caller's reference show up here.
                    _forecast = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_InterceptValidator), true)]
        public double? intercept
        {
            get
            {
                return _intercept;
            }
            set
            {
                // The validator's return value is what gets stored, so the kept intercept can
                // differ from the one assigned.
                value = new _InterceptValidator(true).validate(value, "intercept", this);
                if (_intercept != value)
                {
                    _intercept = value;
                }
            }
        }

        public _ExponentialTrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            __type = "exponential";
            _forecast = null;
            _intercept = null;

            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
