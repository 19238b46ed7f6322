using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// SimpleMovingAverageTrendlineOverlayOption class
    /// </summary>
    public class _SimpleMovingAverageTrendlineOverlayOption : _TrendlineOverlayOption, ISimpleMovingAverageTrendlineOverlayOption
    {
        /// <summary>
        /// SimpleMovingAverageTrendlineOverlayOption constructor function
        /// </summary>
        /// <param name="option">
        /// option;
        /// object interface
        /// </param>
        /// <param name="strictMode">
        /// strictMode;
        /// A value that controls whether to throw exceptions when assigning exceptions. In StrictMode, property values cannot be set outside the valid range.
        /// </param>
        public _SimpleMovingAverageTrendlineOverlayOption(global::System.Nullable<global::System.Text.Json.JsonElement> option = default, global::System.Nullable<bool> strictMode = default) : base(default(global::System.Nullable<global::System.Text.Json.JsonElement>), strictMode)
        {
            this.__type = "simple moving average";
            this._period = default(global::System.Nullable<double>);
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        /// <summary>
        /// Accessor of field value type
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonStringConverter), true)]
        public override string type
        {
            get
            {
                return this.__type;
            }
            set
            {
            }
        }

        private global::System.Nullable<double> _period;

        /// <summary>
        /// Accessor of field value period
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonIntegerConverter), true)]
        [global::GrapeCity.DataVisualization.Chart.Validator(typeof(global::GrapeCity.DataVisualization.Chart._NumberOrNullValidator), true, 2, null, false, true)]
        public global::System.Nullable<double> period
        {
            get
            {
                return this._period;
            }
            set
            {
                value = new global::GrapeCity.DataVisualization.Chart._NumberOrNullValidator(true, 2, null, false, true, false, false).validate(value, "period", this);
                if (this._period != value)
                {
                    this._period = value;
                }
            }
        }
    }
}
