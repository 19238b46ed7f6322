/*
 * Background color encoding adds an aggregate and a sort setting on top of the shared encoding
 * option. The constructor clears both fields and then, if JSON is supplied, JsonOption.to fills
 * the properties, choosing among the converters attached to each one.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;

    // Background color encoding class.
    public class _BackgroundColorEncodingOption : _EncodingOption, IBackgroundColorEncodingOption
    {
        private Aggregate? d;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
        public Aggregate? aggregate
        {
            get { return d; }
            set
            {
                if (d != value)
                {
                    d = value;
                }
            }
        }

        private ISortEncodingOption bs;
        /// <summary>
        /// Sort may arrive as JSON null, an object, a string or a number; each form has its own
        /// converter, and all of them yield the same sort option interface.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectSortEncodingOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringSortEncodingOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberSortEncodingOptionConverter), true)]
        public ISortEncodingOption sort
        {
            get { return bs; }
            set
            {
                if (bs != value)
                {
                    bs = value;
                }
            }
        }

        public _BackgroundColorEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // The JSON is applied here rather than passed to the base constructor, after both
            // fields are reset, so keys missing from the JSON stay null.
            d = null;
            bs = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
