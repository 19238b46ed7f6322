/*
 * Holds padding for a chart coordinate system, where each of the four sides is an IValueOption.
 * For deserialization, one of the listed converters turns a side's JSON into a value, and the
 * listed converters cover null, string, number and object JSON. Every assignment through a side's
 * property runs _ValueOptionWithPixelPercentageValidator and stores the validated result. All four
 * sides repeat the same attribute set and validator arguments.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _CoordinateSystemPaddingOption : _PaddingOption
    {
        /// <summary>
        /// Hands both arguments to _PaddingOption unchanged; this class adds only the overridden
        /// side properties.
        /// </summary>
        public _CoordinateSystemPaddingOption(
            System.Text.Json.JsonElement? option = null,
            bool? strictMode = null) 
            : base(option, strictMode)
        {
        }

        /// <summary>
        /// The converter list and the Validator attribute describe the property as metadata. The
        /// setter below builds its own validator, so its arguments must be kept equal to the
        /// attribute's (false, 0, 1) by hand.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false, false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public override IValueOption left
        {
            get => __left;
            set
            {
                {
                    // The validated value, not the raw one, is what gets stored; the side name and
                    // this are passed so the validator knows which property and owner it is
                    // checking.
                    value = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, "left", this);
                }
                // IValueOption is an interface, so != compares references; assigning the same
                // instance again leaves the field untouched.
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
            get => __top;
            set
            {
                {
                    // Uses the same validator arguments as left, and only the property name passed
                    // differs, so keep all four sides in step when changing one.
                    value = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, "top", this);
                }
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
            get => __right;
            set
            {
                {
                    value = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, "right", this);
                }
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
            get => __bottom;
            set
            {
                {
                    value = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, "bottom", this);
                }
                if (__bottom != value)
                {
                    __bottom = value;
                }
            }
        }
    }
}
