/*
 * Configures a Fourier trendline overlay on top of _TrendlineOverlayOption, with an optional
 * forecast, an integer order and a nullable period. The constructor pins type to "fourier" before
 * any JSON is applied. order and period pass through their validators on each assignment, and the
 * validators' results are what get stored.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _FourierTrendlineOverlayOption :_TrendlineOverlayOption, IFourierTrendlineOverlayOption
    {
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type{
            // The getter reads the base field __type, and the setter discards every value. type
            // can therefore change only by writing __type, as the constructor does.
            get => __type;
            set { }
        }

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, nameof(_TrendlineForecastOption))]
        public ITrendlineForecastOption forecast{
            get => _forecast;
            set{
                if(_forecast != value){
                    _forecast = value;
                }
            }
        }
		private ITrendlineForecastOption _forecast = null;

		[_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [Validator(typeof(_IntegerValidator), false, null, 1, 6, true)]
        public int order
        {
            get => _order;
            set
            {
                // The validator arguments (false, null, 1, 6, true) match the attribute and must
                // be kept in step. order holds 1 until a value is assigned.
                value = new _IntegerValidator(false, null, 1, 6, true).validate(value, nameof(order), this);
                if(_order != value)
                {
                    _order = value;
                }
            }
        }
		private int _order = 1;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [Validator(typeof(_IntegerOrNullValidator), true)]
        public int? period
        {
            get => _period;
            set
            {
                // This setter builds the validator with five arguments while its attribute lists
                // only true. The field itself defaults to null.
                value = new _IntegerOrNullValidator(true, null, null, null, false).validate(value, nameof(period), this);
                if(_period != value)
                {
                    _period = value;
                }
            }
        }
		private int? _period = null;

        public _FourierTrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null)
            : base((JsonElement?)null, strictMode)
        {
// Written before JsonOption.to runs, and the type setter ignores input, so type stays "fourier"
// whatever the JSON holds.
__type = "fourier";
            if(option.HasValue)
                JsonOption.to(this, option, strictMode);
        }
    }
}
