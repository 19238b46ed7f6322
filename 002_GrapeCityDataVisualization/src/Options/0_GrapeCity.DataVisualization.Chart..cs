/*
 * Holds a width and a height, each an IValueOption, on an option object that can be filled from a
 * JSON element. The constructor resets both values to null and then hands any supplied JSON
 * element to JsonOption.to to populate the object. Each setter passes the incoming value through a
 * freshly built _ValueOptionWithPixelPercentageValidator and stores whatever that validator
 * returns, so assigning through the property always goes through validation.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// SizeOption class
    /// </summary>
    public class _SizeOption : _Option, ISizeOption
    {
        /// <summary>
        /// SizeOption constructor function
        /// </summary>
        /// <param name="option">
        /// option;
        /// object interface
        /// </param>
        /// <param name="strictMode">
        /// strictMode;
        /// A value that controls whether to throw exceptions when assigning exceptions. In StrictMode, property values cannot be set outside the valid range.
        /// </param>
        public _SizeOption(global::System.Nullable<global::System.Text.Json.JsonElement> option = default, global::System.Nullable<bool> strictMode = default) : base(default(global::System.Nullable<global::System.Text.Json.JsonElement>), strictMode)
        {
            // The base constructor receives no JSON, so these resets run before any JSON is
            // applied; if the base applied the element, this body would then overwrite the parsed
            // width and height with null.
            this._width = null;
            this._height = null;
            if (option.HasValue)
            {
                // Runs last so that the values it assigns are the ones left on the object; with no
                // element both properties stay null.
                JsonOption.to(this, option, strictMode);
            }
        }

        /// <summary>
        /// Backing store read by the getter; outside the constructor it is written only by the
        /// width setter after validation.
        /// </summary>
        private IValueOption _width;

        /// <summary>
        /// Accessor of field value width
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [global::GrapeCity.DataVisualization.Chart.Validator(typeof(global::GrapeCity.DataVisualization.Chart._ValueOptionWithPixelPercentageValidator), false, 0, 1, true, false)]
        public IValueOption width
        {
            get
            {
                return this._width;
            }
            set
            {
                // The validator is built with the same arguments as the Validator attribute above
                // plus one trailing false, and its return value replaces the incoming one, so the
                // field receives the validated result rather than the raw argument.
                value = new global::GrapeCity.DataVisualization.Chart._ValueOptionWithPixelPercentageValidator(false, 0, 1, true, false, false).validate(value, "width", this);
                // The write is skipped only when the validator returns the very instance already
                // stored.
                if (!object.ReferenceEquals(this._width, value))
                {
                    this._width = value;
                }
            }
        }

        private IValueOption _height;

        /// <summary>
        /// Accessor of field value height
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [global::GrapeCity.DataVisualization.Chart.Validator(typeof(global::GrapeCity.DataVisualization.Chart._ValueOptionWithPixelPercentageValidator), false, 0, 1, true, false)]
        public IValueOption height
        {
            get
            {
                return this._height;
            }
            set
            {
                // Same validation path as width, with the property name passed as height.
                value = new global::GrapeCity.DataVisualization.Chart._ValueOptionWithPixelPercentageValidator(false, 0, 1, true, false, false).validate(value, "height", this);
                if (!object.ReferenceEquals(this._height, value))
                {
                    this._height = value;
                }
            }
        }
    }
}
