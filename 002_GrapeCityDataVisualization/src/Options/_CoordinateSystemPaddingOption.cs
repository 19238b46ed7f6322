/*
 * Padding option for a coordinate system, where each of the four sides accepts a value option in
 * pixel or percentage form. Each side overrides the inherited _PaddingOption property. Its
 * converter attributes tell deserialization which JSON shapes can feed it: null, string, number or
 * object. Its setter reruns _ValueOptionWithPixelPercentageValidator on every assignment, from
 * JSON or from code, and then stores the result in the base-class backing field. All four sides
 * carry the same attributes and validator arguments.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _CoordinateSystemPaddingOption : _PaddingOption
    {
        /// <summary>
        /// Both the JSON element and strict mode go straight to the _PaddingOption constructor, and
        /// nothing else is set here.
        /// </summary>
        public _CoordinateSystemPaddingOption(JsonElement? option = null, bool? strictMode = null) : base(option, strictMode)
        {

        }

        /// <summary>
        /// The Validator attribute arguments match the arguments passed to the validator
        /// constructor in the setter, so the declared check and the run-time check stay the same.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false, false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public override IValueOption left
        {
            get
            {
                return __left;
            }
            set
            {                
                // The validator's result replaces the incoming value, so what gets stored is
                // whatever validate returns, which need not be the object that was assigned.
                value = new _ValueOptionWithPixelPercentageValidator(false, 0d, 1d, false, false, false).validate(value, "￿", this);
                // The reference check only skips storing the same object again, and the stored
                // result is the same either way.
                if (__left != value)
                {
                    __left = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false, false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public override IValueOption top
        {
            get
            {
                return __top;
            }
            set
            {                
                // Same validation and store as for left.
                value = new _ValueOptionWithPixelPercentageValidator(false, 0d, 1d, false, false, false).validate(value, "￿", this);
                if (__top != value)
                {
                    __top = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false, false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public override IValueOption right
        {
            get
            {
                return __right;
            }
            set
            {                
                // Same validation and store as for left.
                value = new _ValueOptionWithPixelPercentageValidator(false, 0d, 1d, false, false, false).validate(value, "￿", this);
                if (__right != value)
                {
                    __right = value;
                }
            }
        }


        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false, false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public override IValueOption bottom
        {
            get
            {
                return __bottom;
            }
            set
            {                
                // Same validation and store as for the other sides.
                value = new _ValueOptionWithPixelPercentageValidator(false, 0d, 1d, false, false, false).validate(value, "￿", this);
                if (__bottom != value)
                {
                    __bottom = value;
                }
            }
        }
    }
}
