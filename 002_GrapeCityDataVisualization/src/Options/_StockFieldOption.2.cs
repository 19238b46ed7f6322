using System.CodeDom.Compiler;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Names of the fields that represent the stock values.
    /// </summary>
    [GeneratedCode("GcChart", _SharedVersion.Value)]
    public partial class _StockFieldOption : _Option, IStockFieldOption
    {
        string _high = null;
        string _low = null;
        string _open = null;
        string _close = null;
        string _x = null;

        /// <summary>
        /// Name of field that represents high value.
        /// 表示高的字段名称。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public string high
        {
            get => _high;
            set
            {
                if (_high != value)
                {
                    _high = value;
                }
            }
        }

        /// <summary>
        /// Name of field that represents low value.
        /// 表示低的字段名称。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public string low
        {
            get => _low;
            set
            {
                if (_low != value)
                {
                    _low = value;
                }
            }
        }

        /// <summary>
        /// Name of field that represents open value.
        /// 表示开盘的字段名称。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public string open
        {
            get => _open;
            set
            {
                if (_open != value)
                {
                    _open = value;
                }
            }
        }

        /// <summary>
        /// Name of field that represents close value.
        /// 表示关盘的字段名称。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public string close
        {
            get => _close;
            set
            {
                if (_close != value)
                {
                    _close = value;
                }
            }
        }

        /// <summary>
        /// Name of field that represents x value.
        /// 表示x方向值的字段名称。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public string x
        {
            get => _x;
            set
            {
                if (_x != value)
                {
                    _x = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="_StockFieldOption"/> class, and set properties by option if option is not null.
        /// </summary>
        /// <param name="option">The JsonElement to set options.</param>
        /// <param name="strictMode">Whether is in strict mode.</param>
        public _StockFieldOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _high = null;
            _low = null;
            _open = null;
            _close = null;
            _x = null;
            if (option.HasValue)
            {
                _JsonOptionHelper.applyOption(this, option, strictMode);
            }
        }
    }
}
