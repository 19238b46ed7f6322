/*
 * Describes range value encoding for a chart: a lower and upper field pair, a label field pair, an
 * optional aggregate, a null-exclusion flag and a filter. When the constructor receives an
 * element, deserialization fills these through the converter attributes. The field setter and the
 * label setter each normalize their input: an incomplete field pair is discarded, and a null label
 * that replaces an existing one becomes an empty range field option.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    using __Metadata = _RangeFieldOption;

    /// <summary>
    /// 表示范围数据编码配置。
    /// </summary>
    public class _RangeFieldValueEncodingOption : _ValueEncodingOption,IRangeFieldValueEncodingOption
    {
        private IRangeFieldOption _field;
        private IRangeFieldOption _label;
        private Aggregate? _aggregate;
        private bool _excludeNulls;
        private IFilterEncodingOption _filter;

        /// <summary>
        /// 范围数据字段选项。
        /// </summary>
        [_JsonDeserializerConverter<_JsonNullConverter, IRangeFieldOption>(false)]
        [_JsonDeserializerConverter<_JsonObjectOptionConverter, __Metadata>(false)]
        public IRangeFieldOption field
        {
            get => this._field; set
            {
                if(this._field != value)
                {
                    this._field = value;
                    // The value is stored first and then cleared if either bound is missing. For
                    // example, assigning a pair whose lower is set but whose upper is null leaves
                    // field null, not the previous pair.
                    if (value != null && (value.upper == null || value.lower == null))
                        this. _field= null;
                }
            }
        }

        /// <summary>
        /// 显示标签的数据字段名。
        /// </summary>
        [_JsonDeserializerConverter<_JsonNullConverter, IRangeFieldOption>(false)]
        [_JsonDeserializerConverter<_JsonObjectOptionConverter, __Metadata>(false)]
        public IRangeFieldOption label
        {
            get => this._label; set {
                if(this._label != value)
                {
                    // When a null arrives over an existing label, a new empty _RangeFieldOption is
                    // stored instead. If the label is already null, the inequality check above
                    // skips this step and the label stays null.
                    if (value == null)
                        value = new _RangeFieldOption();
                    this._label = value;
                }
            }
        }

        /// <summary>
        /// 指定数据聚合的方式。
        /// </summary>
        [_JsonDeserializerConverter<_JsonNullConverter, Aggregate>(true)]
        [_JsonDeserializerConverter<_JsonStringEnumConverter, Aggregate>(true)]
        [_JsonDeserializerConverter<_JsonNumberEnumConverter, Aggregate>(true)]
        public Aggregate? aggregate
        {
            get => this._aggregate; set
            {
                if(this._aggregate != value)
                    this._aggregate = value;
            }
        }

        /// <summary>
        /// 是否过滤空值的数据字段值。
        /// </summary>
        [_JsonDeserializerConverter<_JsonBooleanConverter>(true)]
        public bool excludeNulls { get => this._excludeNulls; set { if (this._excludeNulls != value) this._excludeNulls = value; } }

        /// <summary>
        /// 筛选数据的配置。
        /// </summary>
        [_JsonDeserializerConverter<_JsonNullConverter, IFilterEncodingOption>(true)]
        [_JsonDeserializerConverter<_JsonObjectFilterEncodingOptionConverter>(true)]
        public IFilterEncodingOption filter { get => this._filter; set { if (this._filter != value) this._filter = value;} }

        /// <summary>
        /// 构造一个 IRangeFieldValueEncodingOption 的实例。
        /// </summary>
        /// <param name="option"></param>
        /// <param name="strictMode"></param>
        public _RangeFieldValueEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            this._field = null;
            // label starts null here because the field is written directly, bypassing the setter's
            // empty-option replacement.
            this._label = default;
            this._aggregate = default;
            this._excludeNulls = false;
            this._filter = default;
            if(option.HasValue)
                _Deserializer.deserialize(this,  option.Value, strictMode);
        }
    }
}
