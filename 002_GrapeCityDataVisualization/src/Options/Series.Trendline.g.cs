using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <inheritdoc cref="IWeightedMovingAverageTrendlineOverlayOption"/>
    public class _WeightedMovingAverageTrendlineOverlayOption : _TrendlineOverlayOption, IWeightedMovingAverageTrendlineOverlayOption
    {
        private double? _period;

        /// <inheritdoc cref="IWeightedMovingAverageTrendlineOverlayOption.type"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type { get { return this.__type; } set { } }

        /// <inheritdoc cref="IWeightedMovingAverageTrendlineOverlayOption.period"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 2, null, false, true)]
        public double? period
        {
            get
            {
                return this._period;
            }
            set
            {
                if (this._period != (value = new _NumberOrNullValidator(true, 2, null, false, true, false, false).validate(value, nameof(period), this)))
                {
                    this._period = value;
                }
            }
        }

        public _WeightedMovingAverageTrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(default, strictMode)
        {
            this.__type = "weighted moving average";
            this._period = default;
            if ((option != null))
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
