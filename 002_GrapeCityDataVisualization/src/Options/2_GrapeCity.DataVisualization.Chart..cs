/*
 * Groups legend settings: a flag for showing the legend without overlapping the chart, an optional
 * excel position, and a nested symbol size option. The constructor sets defaults, with the flag
 * starting as true and the others as null, and only then applies a supplied JSON element through
 * JsonOption.to. None of the setters validate; each writes only when the new value differs from
 * the stored one. The symbolSize property's object converter names _SjsLegendSymbolSizeOption as
 * the type to build from a JSON object.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// SjsLegendViewManagerOption class
    /// </summary>
    public class _SjsLegendViewManagerOption : _Option, ISjsLegendViewManagerOption
    {
        /// <summary>
        /// SjsLegendViewManagerOption constructor function
        /// </summary>
        /// <param name="option">
        /// option;
        /// object interface
        /// </param>
        /// <param name="strictMode">
        /// strictMode;
        /// A value that controls whether to throw exceptions when assigning exceptions. In StrictMode, property values cannot be set outside the valid range.
        /// </param>
        public _SjsLegendViewManagerOption(global::System.Nullable<global::System.Text.Json.JsonElement> option = default, global::System.Nullable<bool> strictMode = default) : base(default(global::System.Nullable<global::System.Text.Json.JsonElement>), strictMode)
        {
            // The flag is the only default here that is not null: an instance built without JSON
            // reports true.
            this._showLegendWithoutOverlappingChart = true;
            this._excelPosition = default(global::System.Nullable<SjsLegendPosition>);
            this._symbolSize = null;
            if (option.HasValue)
            {
                // Applied after the defaults so that values read from the element are not reset by
                // the lines above.
                JsonOption.to(this, option, strictMode);
            }
        }

        private bool _showLegendWithoutOverlappingChart;

        /// <summary>
        /// Accessor of field value showLegendWithoutOverlappingChart
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonBooleanConverter), true)]
        public bool showLegendWithoutOverlappingChart
        {
            get
            {
                return _showLegendWithoutOverlappingChart;
            }
            set
            {
                // Plain boolean comparison; setting the current value again leaves the field
                // untouched.
                if (!(_showLegendWithoutOverlappingChart == value))
                {
                    _showLegendWithoutOverlappingChart = value;
                }
            }
        }

        private global::System.Nullable<SjsLegendPosition> _excelPosition;

        /// <summary>
        /// Accessor of field value excelPosition
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(SjsLegendPosition))]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(SjsLegendPosition))]
        public SjsLegendPosition? excelPosition
        {
            get
            {
                return _excelPosition;
            }
            set
            {
                // Lifted nullable comparison, so changing between null and any position counts as
                // a change and is stored.
                if (_excelPosition != value)
                {
                    _excelPosition = value;
                }
            }
        }

        /// <summary>
        /// Holds the caller's object by reference; later changes made through that object are
        /// visible here as well.
        /// </summary>
        private ISjsLegendSymbolSizeOption _symbolSize;

        /// <summary>
        /// Accessor of field value symbolSize
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_SjsLegendSymbolSizeOption")]
        public ISjsLegendSymbolSizeOption symbolSize
        {
            get
            {
                return this._symbolSize;
            }
            set
            {
                // No validator runs, so null is accepted and clears the nested option.
                if (!object.ReferenceEquals(this._symbolSize, value))
                {
                    this._symbolSize = value;
                }
            }
        }
    }
}
