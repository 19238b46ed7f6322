/*
 * Trendline overlay option for a cumulative moving average, with an optional period.
 */
using GrapeCity.DataVisualization.Chart;

using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _CumulativeMovingAverageTrendlineOverlayOption : _TrendlineOverlayOption, ICumulativeMovingAverageTrendlineOverlayOption
    {
        private double? _period;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type { get { return __type; } set { } }
        /// <summary>
        /// JSON may give null or a value read by the integer converter.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 2, null, false, true)]
        public double? period
        {
            get { return _period; }
            set
            { 
                // Every assignment goes through _NumberOrNullValidator, whose constructor receives
                // 2 and null among its arguments, matching the Validator attribute. The returned
                // value is what gets stored.
                value = new _NumberOrNullValidator(true, 2d, null, false, true, false, false).validate(value, "￿", this);
                if (_period != value)
                {
                    _period = value;
                }
            }
        }

        public _CumulativeMovingAverageTrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // __type is set before JsonOption.to runs and the base constructor gets null, so
            // deserialization sees the final kind, and period starts as null.
            __type = "cumulative moving average";
            _period = null;
            if (option != null) JsonOption.to(this, option, strictMode);
        }
    }
}
