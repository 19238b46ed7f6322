/*
 * Configures a moving annual total trendline overlay with a fixed type tag and an optional period.
 * After the defaults are set, a supplied JSON element goes through _setOption. The period
 * converters accept null or an integer, and the value is stored as a nullable double.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _MovingAnnualTotalTrendlineOverlayOption : _TrendlineOverlayOption, IMovingAnnualTotalTrendlineOverlayOption
    {
        private double? _period;

        public _MovingAnnualTotalTrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            __type = "movingAnnualTotalTrendline";
            _period = null;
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
            set
            {
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 2, null, false, true)]
        public double? period
        {
            get { return _period; }
            set
            {
                // The value is passed through a fresh _NumberOrNullValidator, and the result
                // rather than the raw input is compared and stored, so input that the validator
                // maps to the current value changes nothing.
                var validatedValue = new _NumberOrNullValidator(true, 2.0, null, false, true, false).validate(value, "", this);

                if (_period == validatedValue)
                    return;
                _period = validatedValue;
            }
        }
    }
}
