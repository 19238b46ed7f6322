/*
 * Extends the base data point style option with a value field name, a key of type DataValueType
 * and a nullable symbols flag. The constructor resets these three to null, calls the base with no
 * JSON and then applies a supplied element through JsonOption.to. clone builds a fresh instance
 * with the same strict mode and copies the three fields directly. It then passes the source's
 * option() result to _setOption and lets _copyDataPointStyleTo copy the inherited style state.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// SeriesStyleOption class
    /// </summary>
    public class _SeriesStyleOption : _BaseDataPointStyleOption, ISeriesStyleOption, ICloneable<ISeriesStyleOption>
    {
        /// <summary>
        /// SeriesStyleOption constructor function
        /// </summary>
        /// <param name="option">
        /// option;
        /// object interface
        /// </param>
        /// <param name="strictMode">
        /// strictMode;
        /// A value that controls whether to throw exceptions when assigning exceptions. In StrictMode, property values cannot be set outside the valid range.
        /// </param>
        public _SeriesStyleOption(global::System.Nullable<global::System.Text.Json.JsonElement> option = default, global::System.Nullable<bool> strictMode = default) : base(default(global::System.Nullable<global::System.Text.Json.JsonElement>), strictMode)
        {
            this._valueField = null;
            this._key = null;
            this._symbols = default(global::System.Nullable<bool>);
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        private string _valueField;

        /// <summary>
        /// Accessor of field value valueField
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonStringConverter), true)]
        public string valueField
        {
            get
            {
                return this._valueField;
            }
            set
            {
                // When the field is null the value is always written, even if it is null too;
                // otherwise it is written only if the strings differ by value.
                if (this._valueField == null || this._valueField != value)
                {
                    this._valueField = value;
                }
            }
        }

        private DataValueType _key;

        /// <summary>
        /// Accessor of field value key
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonDataValueTypeConverter), false)]
        public DataValueType key
        {
            get
            {
                return this._key;
            }
            set
            {
                // Compares through DataValueType's equality operators against a null cast; a null
                // field always takes the new value.
                if (this._key == (DataValueType)null || this._key != value)
                {
                    this._key = value;
                }
            }
        }

        private global::System.Nullable<bool> _symbols;

        /// <summary>
        /// Accessor of field value symbols
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonBooleanConverter), true)]
        public global::System.Nullable<bool> symbols
        {
            get
            {
                return this._symbols;
            }
            set
            {
                // An unset field always takes the new value; otherwise the lifted comparison
                // decides, so true replacing false is stored.
                if (!this._symbols.HasValue || this._symbols != value)
                {
                    this._symbols = value;
                }
            }
        }

        public ISeriesStyleOption clone()
        {
            _SeriesStyleOption copy = default;
            global::System.Nullable<global::System.Text.Json.JsonElement> noOption;
            noOption = default(global::System.Nullable<global::System.Text.Json.JsonElement>);
            // Built with no JSON so the constructor only resets fields, which are then filled from
            // this instance; the strict mode is carried over.
            copy = new _SeriesStyleOption(noOption, _strictMode);
            // Fields are assigned directly, bypassing the setters' comparisons.
            copy._valueField = this._valueField;
            copy._key = this._key;
            copy._symbols = this._symbols;
            // The source's option() result is handed to the copy's _setOption, after the copy's
            // own fields are set.
            copy._setOption(option());
            // Copies the state held by _BaseDataPointStyleOption, which the three assignments
            // above do not cover.
            _copyDataPointStyleTo(copy);

            return copy;
        }
    }
}
