/*
 * Describes one color stop of a gradient: a color string and a stop position. Both setters run a
 * validator before storing a value. The stop is checked against a 0 to 1 range, so 0.5 lies inside
 * it. clone builds a new instance with the same strict mode and copies the option data and both
 * fields across.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _ColorStopOption : _Option, IColorStopOption, ICloneable<IColorStopOption>
    {
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/definitions/@@ColorStopOption/properties/color
		//schemaType: string
		private string _color;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
		[Validator(typeof(_StringColorValidator), true, false, false)]
		public string color
			{ get {
				return this._color;
			}
			set
			{
				value = new _StringColorValidator(mustNotNull: true, mustValid: false, hasValue: false).validate(value, this._context_, this.getPropertyName());
				if(this._color != value)
				{
					this._color = value;
				}
			}
			}
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/definitions/@@ColorStopOption/properties/stop
		//schemaType: number
		private double? _stop;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
		public double? stop
			{ get {
				return this._stop;
			}
			set
			{
				// The validator is configured with minValue 0, maxValue 1, non-integer, and
				// mustNotNull false. Its result, not the raw value, is what gets compared and
				// stored.
				value = new _NumberOrNullValidator(mustNotNull: false, minValue: 0, maxValue: 1, isInteger: false, mustValid: true, mustLargerThanMin: false, hasValue: false).validate(value, this._context_, this.getPropertyName());
				if(this._stop != value)
				{
					this._stop = value;
				}
			}
			}
		//----------------------------------------------------------


        public _ColorStopOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // init all member
			_color = null;
			_stop = null;

            // if option is not provided, create default options.
            if (option == null) return;

            JsonOption.to(this, option, strictMode);
        }


        public IColorStopOption clone()
        {
            var result = new _ColorStopOption(null, this._strictMode);

            // The option data is copied first. The two backing fields are then assigned directly,
            // which bypasses the setters, so the validators do not run again on values that
            // already passed them.
            result._setOption(this.option());

			result._color = this._color;
			result._stop = this._stop;
			
            return result;
        }


    }
}
