using System.CodeDom.Compiler;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Index mapping specified by users to marked data.
    /// For every encoding value, the visual properties will be applied with new mapping variables.
    /// Assign string value with variable name in '${}' format to open, close, high and low properties.
    /// This performs like a field name and assigns values from the actual fields.
    /// 表示指定值与数据标记中的标记数据之间的混合变量映射。
    /// </summary>
    [GeneratedCode("GcChart", _SharedVersion.Value)]
    public partial class _StockFieldValueEncodingOption : _ValueEncodingOption, IStockFieldValueEncodingOption
    {
        private IStockFieldOption _field = null;
        private Aggregate? _aggregate = null;
        private bool _excludeNulls = false;
        private IFilterEncodingOption _filter = null;

        /// <summary>
        /// Field options.
        /// 用于使用原始数据的字段选项。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_StockFieldOption")]
        public IStockFieldOption field
        {
            get => _field;
            set
            {
                if (_field != value)
                {
                    _field = value;
                }
            }
        }

        /// <summary>
        /// A function that is able to perform aggregate operations on all values.
        /// 指示用于从原始数据获取值方式的函数。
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
        /// Exclude null value. 
        /// When the line is connected, if it contains a null value, it must be set to true, otherwise the line will not be drawn.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool excludeNulls
        {
            get => _excludeNulls;
            set
            {
                if (_excludeNulls != value)
                {
                    _excludeNulls = value;
                }
            }
        }

        /// <summary>
        /// Filter encoding option.
        /// Sets the filter condition and displays items that meet the conditions.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectFilterEncodingOptionConverter), true)]
        public IFilterEncodingOption filter
        { 
            get => _filter;
            set
            {
                if (_filter != value)
                {
                    _filter = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="_StockFieldValueEncodingOption"/> class, and set properties by option if option is not null.
        /// </summary>
        /// <param name="option">The JsonElement to set options.</param>
        /// <param name="strictMode">Whether is in strict mode.</param>
        public _StockFieldValueEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            field = null;
            _aggregate = null;
            _excludeNulls = false;
            _filter = null;
            if (option.HasValue)
            {
                _JsonOptionHelper.applyOption(this, option, strictMode);
            }
        }
    }
}
