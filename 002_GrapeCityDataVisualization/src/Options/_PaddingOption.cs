/*
 * Holds padding as four IValueOption sides, left, top, right and bottom, each accepting JSON null,
 * a number, a string or an object through the listed converters. Every setter first runs the value
 * through a new _ValueOptionWithPixelValidator, passing the side's name and this instance, and
 * stores the result only if it differs from the field. The constructor resets all sides to null
 * before applying any JSON with JsonOption.to, so parsed sides survive.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _PaddingOption : _Option, IPaddingOption
    {
        /// <summary>
        /// Protected so subclasses that override the virtual side properties can store values
        /// directly, skipping the validator.
        /// </summary>
        protected IValueOption __left;


        protected IValueOption __top;


        protected IValueOption __right;


        protected IValueOption __bottom;


        /// <summary>
        /// Number and string inputs go to pixel-specific converters, so a number such as 10 must
        /// come out as an IValueOption to fit this property rather than stay a raw double.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelValueOptionConverter), false, false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelValidator), false)]
        public virtual IValueOption left
        {
            get
            {
                return __left;
            }
            set
            {
                // The validator receives the side name and the owner, and its return value, not
                // the argument, is what gets compared and stored; the other three setters follow
                // the same pattern with their own names.
                value = new _ValueOptionWithPixelValidator(false).validate(value, "left", this);
                if (__left != value)
                {
                    __left = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelValueOptionConverter), false, false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelValidator), false)]
        public virtual IValueOption top
        {
            get
            {
                return __top;
            }
            set
            {
                value = new _ValueOptionWithPixelValidator(false).validate(value, "top", this);
                if (__top != value)
                {
                    __top = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelValueOptionConverter), false, false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelValidator), false)]
        public virtual IValueOption right
        {
            get
            {
                return __right;
            }
            set
            {
                value = new _ValueOptionWithPixelValidator(false).validate(value, "right", this);
                if (__right != value)
                {
                    __right = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelValueOptionConverter), false, false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelValidator), false)]
        public virtual IValueOption bottom
        {
            get
            {
                return __bottom;
            }
            set
            {
                value = new _ValueOptionWithPixelValidator(false).validate(value, "bottom", this);
                if (__bottom != value)
                {
                    __bottom = value;
                }
            }
        }

        /// <summary>
        /// Passing null to _Option means the base applies no JSON, so it is applied once here after
        /// the resets.
        /// </summary>
        public _PaddingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            __left = null;
            __top = null;
            __right = null;
            __bottom = null;

            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
