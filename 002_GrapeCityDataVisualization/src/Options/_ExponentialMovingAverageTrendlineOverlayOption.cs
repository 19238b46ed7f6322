/*
 * Trendline overlay option whose type is fixed to "exponential moving average" and whose own
 * setting is an optional integer period. The constructor sets the type and a null period before
 * handing any JSON to JsonOption.to.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _ExponentialMovingAverageTrendlineOverlayOption : _TrendlineOverlayOption, IExponentialMovingAverageTrendlineOverlayOption
    {
        private int? _period = null;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get
            {
                return __type;
            }
            // The setter discards every assignment, so type keeps whatever __type holds, which the
            // constructor sets.
            set
            {
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [Validator(typeof(_IntegerOrNullValidator), true)]
        public int? period
        {
            get
            {
                return _period;
            }
            set
            {
                // The validator's result is stored instead of the raw value; null is the starting
                // value.
                value = new _IntegerOrNullValidator(true, null, null, null, false).validate(value, "period", this);
                if (_period != value)
                {
                    _period = value;
                }
            }
        }

        public _ExponentialMovingAverageTrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            __type = "exponential moving average";
            _period = null;

            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
