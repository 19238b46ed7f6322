/*
 * Describes a size encoding with an optional aggregate and an optional sort option, extending
 * _EncodingOption, and has the same members and behavior as _ShapeEncodingOption. The base
 * constructor gets no JSON; the body resets both properties to null and afterwards applies any
 * supplied element through JsonOption.to. Neither setter validates its input; each writes only on
 * change, comparing aggregate as a nullable enum and sort by reference.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// SizeEncodingOption class
    /// </summary>
    public class _SizeEncodingOption : _EncodingOption, ISizeEncodingOption
    {
        /// <summary>
        /// SizeEncodingOption constructor function
        /// </summary>
        /// <param name="option">
        /// option;
        /// object interface
        /// </param>
        /// <param name="strictMode">
        /// strictMode;
        /// A value that controls whether to throw exceptions when assigning exceptions. In StrictMode, property values cannot be set outside the valid range.
        /// </param>
        public _SizeEncodingOption(global::System.Nullable<global::System.Text.Json.JsonElement> option = default, global::System.Nullable<bool> strictMode = default) : base(default(global::System.Nullable<global::System.Text.Json.JsonElement>), strictMode)
        {
            // Defaults for an instance built without JSON: no aggregate, no sort.
            this._aggregate = default(global::System.Nullable<Aggregate>);
            this._sort = null;
            if (option.HasValue)
            {
                // Must follow the resets, or the null defaults would erase what was parsed.
                JsonOption.to(this, option, strictMode);
            }
        }

        private global::System.Nullable<Aggregate> _aggregate;

        /// <summary>
        /// Accessor of field value aggregate
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(Aggregate))]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(Aggregate))]
        public Aggregate? aggregate
        {
            get
            {
                return this._aggregate;
            }
            set
            {
                // Null and an Aggregate value compare unequal, so moving between them is stored.
                if (this._aggregate != value)
                {
                    this._aggregate = value;
                }
            }
        }

        /// <summary>
        /// Holds the assigned sort object itself, not a copy made here.
        /// </summary>
        private ISortEncodingOption _sort;

        /// <summary>
        /// Accessor of field value sort
        /// </summary>
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(global::GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectSortEncodingOptionConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonStringSortEncodingOptionConverter), true)]
        [global::GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonNumberSortEncodingOptionConverter), true)]
        public ISortEncodingOption sort
        {
            get
            {
                return this._sort;
            }
            set
            {
                // Compares identity only: a different instance with equal contents still replaces
                // the stored one.
                if (!object.ReferenceEquals(this._sort, value))
                {
                    this._sort = value;
                }
            }
        }
    }
}
