/*
 * Describes one band of a color range: an upper bound, to, and the color for that band. The
 * constructor clears both fields and reads them from JSON through JsonOption.to when an element is
 * supplied. The color setter passes every incoming value through a color validator before storing
 * it.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _ColorRangeOption : _Option, IColorRangeOption
    {
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/root/properties/plotArea/properties/encodingOptions/properties/tupleColorRangeOptionDefinition/then/properties/to
		//schemaType: number
		private double? _to;

		/// <summary>
		/// The bound is a nullable double, so it is listed with a null converter and a number
		/// converter.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
		public double? to
			{ get {
				return this._to;
			}
			set
			{
				if(this._to != value)
				{
					this._to = value;
				}
			}
			}
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/root/properties/plotArea/properties/encodingOptions/properties/tupleColorRangeOptionDefinition/then/properties/color
		//schemaType: oneOf
		private IColorOption _color;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), false)]
		[Validator(typeof(_ColorOptionValidator), false, true)]
		public IColorOption color
			{ get {
				return this._color;
			}
			set
			{
				// The validator is built with strictMode false and propertyMustExits true, plus
				// the context and property name from the base class. Its return value replaces the
				// incoming value, so the field stores what validate returns, not the raw argument.
				value = new _ColorOptionValidator(strictMode: false, propertyMustExits: true, mustString: false, hasValue: false).validate(value, this._context_, this.getPropertyName());
				if(this._color != value)
				{
					this._color = value;
				}
			}
			}
		//----------------------------------------------------------


        public _ColorRangeOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // init all member
			_to = null;
			_color = null;

            // if option is not provided, create default options.
            if (option == null) return;

            JsonOption.to(this, option, strictMode);
        }




    }
}
