/*
 * Names the two data fields, lower and upper, that bound each shape in a range series. Both start
 * null, and the constructor fills them from JSON when given an element; each accepts either null
 * or a string.
 */
using System.Text.Json;

using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 表示范围数据字段的选项。
    /// </summary>
    public class _RangeFieldOption : _Option, IRangeFieldOption
    {
        private string _lower = null;
        private string _upper = null;

        /// <summary>
        /// 指定每个图形上下界的数据字段名（下界）。
        /// </summary>
        [_JsonDeserializerConverter<_JsonNullConverter, string>(true)]
        [_JsonDeserializerConverter<_JsonStringConverter>(true)]
        public string lower { get => this._lower; set { if (this._lower != value) this._lower = value; } }

        /// <summary>
        /// 指定每个图形上下界的数据字段名（上界）。
        /// </summary>
        [_JsonDeserializerConverter<_JsonNullConverter, string>(true)]
        [_JsonDeserializerConverter<_JsonStringConverter>(true)]
        public string upper { get => this._upper; set { if (this._upper != value) this._upper = value; } }

        /// <summary>
        /// 构造 IRangeFieldOption 实例。
        /// </summary>
        /// <param name="option"></param>
        /// <param name="strictMode"></param>
        public _RangeFieldOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            this._lower = null;
            this._upper = null;
            // Without an element both bounds stay null. _RangeFieldValueEncodingOption treats such
            // a pair as incomplete and drops it in its field setter.
            if(option.HasValue)
                _Deserializer.deserialize(this, option.Value, strictMode);
        }
    }
}
