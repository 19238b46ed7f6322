/*
 * Option for a cumulative-moving-average trendline overlay that adds a nullable period to the base
 * trendline settings. The constructor fixes its type to "cma" before any JSON is applied, and the
 * type setter ignores writes.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _CumulativeMovingAverageTrendlineOverlayOption : _TrendlineOverlayOption, ICumulativeMovingAverageTrendlineOverlayOption
    {
        private double? __period;

        public _CumulativeMovingAverageTrendlineOverlayOption(
            System.Text.Json.JsonElement? option = null,
            bool? strictMode = null)
            : base(null, strictMode)
        {
            this.__type = "cma";
            this.__period = null;

            if (option != null)
            {
                this._setOption(option, strictMode);
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get => this.__type;
            set
            {
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 2, null, false, true)]
        public double? period
        {
            get => this.__period;
            set
            {
                {
                    // The setter passes the same arguments as the Validator attribute, plus two
                    // trailing false flags. The validated value is what gets stored, and an
                    // unchanged value leaves the field as it is.
                    value = new _NumberOrNullValidator(true, 2, null, false, true, false, false).validate(value, nameof(period), this);
                }
                if (this.__period != value)
                {
                    this.__period = value;
                }
            }
        }
    }
}
