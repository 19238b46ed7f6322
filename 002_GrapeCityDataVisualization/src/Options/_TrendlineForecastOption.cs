/*
 * Forward and backward forecast periods for a trendline, both plain doubles that start at 0 rather
 * than null. Each setter runs the value through _NumberValidator and stores whatever it returns,
 * with no change check. The constructor sets the zeros first and then applies any given JSON
 * through JsonOption.to.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 一组用于控制趋势线预测的属性。 
    /// </summary>
    public class _TrendlineForecastOption : _Option, ITrendlineForecastOption
    {
        private double lp;
        private double lq;
        /// <inheritdoc cref="ITrendlineForecastOption.forwardPeriod"/>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter))]
        [Validator(typeof(_NumberValidator), true, 0, null, true)]
        public double forwardPeriod
        {
            get
            {
                return lp;
            }
            set
            {
                // This property cannot hold null; the validator's arguments 0, null, true repeat
                // those in the attribute above, and the two should change together.
                value = new _NumberValidator(validateValue, 0, null, true).validate(value, propertyName: nameof(forwardPeriod), propertyProvider: this);
                lp = value;
            }
        }
        /// <inheritdoc cref="ITrendlineForecastOption.backwardPeriod"/>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter))]
        [Validator(typeof(_NumberValidator), true, 0, null, true)]
        public double backwardPeriod
        {
            get
            {
                return lq;
            }
            set
            {
                value = new _NumberValidator(validateValue, 0, null, true).validate(value, propertyName: nameof(backwardPeriod), propertyProvider: this);
                lq = value;
            }
        }
        public _TrendlineForecastOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            lp = 0;
            lq = 0;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
