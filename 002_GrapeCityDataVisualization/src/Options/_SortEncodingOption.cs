/*
 * Describes a sort encoding as an order plus an optional aggregate. The base constructor receives
 * no JSON. This body resets both fields first and only then passes any JSON element to
 * JsonOption.to, so the resets cannot overwrite what it assigns.
 */
namespace GrapeCity.DataVisualization.Options
{
    using GrapeCity.DataVisualization.Chart;
    using System.Text.Json;

    public class _SortEncodingOption : _EncodingOption, ISortEncodingOption, IEncodingOption, IOption
    {
        private OrderType _order;

        private Aggregate? _aggregate;

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(OrderType) })]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(OrderType) })]
        public OrderType order
        {
            get
            {
                return _order;
            }

            set
            {
                if (_order != value)
                {
                    _order = value;
                }
            }
        }

        /// <summary>
        /// Unlike order, this property is nullable, so having no aggregate is represented by null
        /// rather than by an enum member.
        /// </summary>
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

        public _SortEncodingOption(JsonElement? option = default, bool? strictMode = default) : base(default, strictMode)
        {
            // Starts at OrderType.None, so the order stays None unless JsonOption.to or a caller
            // assigns another value.
            _order = OrderType.None;
            _aggregate = default;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
