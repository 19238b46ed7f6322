using System.CodeDom.Compiler;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// The class that defines options for a symbol item.
    /// 图例符号项目的选项类。
    /// </summary>
    [GeneratedCode("GcChart", _SharedVersion.Value)]
    public partial class _SymbolItemOption : _Option, ISymbolItemOption
    {
        private DataValueType _data = null;
        private ISymbolShapeOption _shape = null;
        private SymbolItemType _type = default;

        /// <summary>
        /// Data of value.
        /// 数据的值。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeConverter), false)]
        public DataValueType data
        {
            get => _data;
            set
            {
                if (_data != value)
                {
                    _data = value;
                }
            }
        }

        /// <summary>
        /// Shape of symbol.
        /// 符号的形状。
        /// </summary>
        public ISymbolShapeOption shape
        {
            get => _shape;
            set
            {
                if (_shape != value)
                {
                    _shape = value;
                }
            }
        }

        /// <summary>
        /// Type of legend.
        /// 图例类型
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(SymbolItemType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(SymbolItemType))]
        public SymbolItemType type
        {
            get => _type;
            set
            {
                if (_type != value)
                {
                    _type = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="_SymbolItemOption"/> class, and set properties by option if option is not null.
        /// </summary>
        /// <param name="option">The JsonElement to set options.</param>
        /// <param name="strictMode">Whether is in strict mode.</param>
        public _SymbolItemOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _data = null;
            _type = default;
            _shape = null;
            if (option.HasValue)
            {
                _JsonOptionHelper.applyOption(this, option, strictMode);
            }
        }
    }
}
