using System.CodeDom.Compiler;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Provides options for filling in the length of sort value.
    /// </summary>
    [GeneratedCode("GcChart", _SharedVersion.Value)]
    public partial class _SortEncodingOption : _EncodingOption, ISortEncodingOption
    {
        private OrderType _order = default;
        private Aggregate? _aggregate = default;

        /// <summary>
        /// Marking order.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(OrderType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(OrderType))]
        public OrderType order
        {
            get => _order;
            set
            {
                if (_order != value)
                {
                    _order = value;
                }
            }
        }

        /// <summary>
        /// A function that performs an aggregate calculation on a set of value.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
        public Aggregate? aggregate
        {
            get => _aggregate;
            set
            {
                if (_aggregate != value)
                {
                    _aggregate = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="_SortEncodingOption"/> class, and set properties by option if option is not null.
        /// </summary>
        /// <param name="option">The JsonElement to set options.</param>
        /// <param name="strictMode">Whether is in strict mode.</param>
        public _SortEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _order = OrderType.ascending;
            _aggregate = null;
            if (option.HasValue)
            {
                _JsonOptionHelper.applyOption(this, option, strictMode);
            }
        }
    }
}
