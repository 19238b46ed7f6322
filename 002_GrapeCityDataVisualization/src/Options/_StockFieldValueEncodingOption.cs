/*
 * Encodes a value taken from stock fields. It combines a nested field option, an optional
 * aggregate, a flag for excluding nulls and an optional filter. The constructor resets these to
 * null, null, false and null. If it is given a JSON element, it then lets JsonOption.to fill them
 * under the strict mode passed in. The base constructor receives no JSON, so the resets run before
 * any values are read.
 */
namespace GrapeCity.DataVisualization.Options
{
    using GrapeCity.DataVisualization.Chart;
    using System.Text.Json;

    public class _StockFieldValueEncodingOption : _ValueEncodingOption, IStockFieldValueEncodingOption, IValueEncodingOption, IOption
    {
        private IStockFieldOption _field;

        private Aggregate? _aggregate;

        private bool _excludeNulls;

        private IFilterEncodingOption _filter;

        /// <summary>
        /// The object converter is given the name _StockFieldOption, which is this code's class
        /// implementing IStockFieldOption.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), new object[] { false, "_StockFieldOption" })]
        public IStockFieldOption field
        {
            get
            {
                return _field;
            }

            // Interfaces cannot declare operators, so != here is reference equality. A different
            // instance with identical contents still replaces the current one, and the object is
            // stored as given, not copied.
            set
            {
                if (_field != value)
                {
                    _field = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(Aggregate) })]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(Aggregate) })]
        public Aggregate? aggregate
        {
            get
            {
                return _aggregate;
            }

            set
            {
                if (_aggregate != value)
                {
                    _aggregate = value;
                }
            }
        }

        /// <summary>
        /// Not nullable and paired only with a boolean converter, so it holds false from the
        /// constructor until something assigns true.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), new object[] { true })]
        public bool excludeNulls
        {
            get
            {
                return _excludeNulls;
            }

            set
            {
                if (_excludeNulls != value)
                {
                    _excludeNulls = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonObjectFilterEncodingOptionConverter), new object[] { true })]
        public IFilterEncodingOption filter
        {
            get
            {
                return _filter;
            }

            // The same reference comparison applies as for field; the filter object is kept as
            // given, so changes made to it later are visible through this option.
            set
            {
                if (_filter != value)
                {
                    _filter = value;
                }
            }
        }

        public _StockFieldValueEncodingOption(JsonElement? option = default, bool? strictMode = default) : base(default, strictMode)
        {
            _field = default;
            _aggregate = default;
            _excludeNulls = default;
            _filter = default;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
