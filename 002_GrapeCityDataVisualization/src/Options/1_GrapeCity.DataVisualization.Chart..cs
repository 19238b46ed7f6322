/*
 * Stores a legend symbol width and height as nullable doubles, optionally filled from a JSON
 * element. The constructor clears both to null before any JSON is applied, then calls
 * JsonOption.to only when an element is supplied. Each setter runs the value through a new
 * _NumberOrNullValidator configured like the property's Validator attribute and keeps the returned
 * value. _SjsLegendSymbolSizeOption is the type named for the symbolSize property of
 * _SjsLegendViewManagerOption.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// SjsLegendSymbolSizeOption class
    /// </summary>
    public class _SjsLegendSymbolSizeOption : _Option, ISjsLegendSymbolSizeOption
    {
        /// <summary>
        /// SjsLegendSymbolSizeOption constructor function
        /// </summary>
        /// <param name="option">
        /// option;
        /// object interface
        /// </param>
        /// <param name="strictMode">
        /// strictMode;
        /// A value that controls whether to throw exceptions when assigning exceptions. In StrictMode, property values cannot be set outside the valid range.
        /// </param>
        public _SjsLegendSymbolSizeOption(global::System.Nullable<global::System.Text.Json.JsonElement> option = default, global::System.Nullable<bool> strictMode = default) : base(default(global::System.Nullable<global::System.Text.Json.JsonElement>), strictMode)
        {
            // Cleared here, after the base constructor, which is given no JSON; parsing is left to
            // the call below so these defaults cannot overwrite parsed values.
            this._width = default(global::System.Nullable<double>);
            this._height = default(global::System.Nullable<double>);
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        private global::System.Nullable<double> _width;

        /// <summary>
        /// Accessor of field value width
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
        [global::GrapeCity.DataVisualization.Chart.Validator(typeof(global::GrapeCity.DataVisualization.Chart._NumberOrNullValidator), true, 0)]
        public global::System.Nullable<double> width
        {
            get
            {
                return this._width;
            }
            set
            {
                // Stores the validator's return value, not the raw argument.
                value = new global::GrapeCity.DataVisualization.Chart._NumberOrNullValidator(true, 0, null, false, false, false, false).validate(value, "width", this);
                // Lifted nullable comparison: with the field null and value 12 the test is true
                // and 12 is stored; with both null it is false and nothing is written.
                if (this._width != value)
                {
                    this._width = value;
                }
            }
        }

        private global::System.Nullable<double> _height;

        /// <summary>
        /// Accessor of field value height
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
        [global::GrapeCity.DataVisualization.Chart.Validator(typeof(global::GrapeCity.DataVisualization.Chart._NumberOrNullValidator), true, 0)]
        public global::System.Nullable<double> height
        {
            get
            {
                return this._height;
            }
            set
            {
                // Validated the same way as width, reported under the name height.
                value = new global::GrapeCity.DataVisualization.Chart._NumberOrNullValidator(true, 0, null, false, false, false, false).validate(value, "height", this);
                if (this._height != value)
                {
                    this._height = value;
                }
            }
        }
    }
}
