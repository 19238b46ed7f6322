using System.CodeDom.Compiler;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// The options class for the shape of the legend symbol.
    /// 图例符号的形状的选项类。
    /// </summary>
    [GeneratedCode("GcChart", _SharedVersion.Value)]
    public partial class _SymbolShapeOption : _Option, ISymbolShapeOption, ICloneable<ISymbolShapeOption>
    {
        string _name = null;
        string _content = null;

        /// <summary>
        /// Name of path.
        /// 路径名称。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public string name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                }
            }
        }

        /// <summary>
        /// SVG2-Path content.
        /// SVG2-Path格式的路径内容。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public string content
        {
            get => _content;
            set
            {
                if (_content != value)
                {
                    _content = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="_SymbolShapeOption"/> class, and set properties by option if option is not null.
        /// </summary>
        /// <param name="option">The JsonElement to set options.</param>
        /// <param name="strictMode">Whether is in strict mode.</param>
        public _SymbolShapeOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _name = null;
            _content = null;
            if (option.HasValue)
            {
                _JsonOptionHelper.applyOption(this, option, strictMode);
            }
        }

        /// <summary>
        /// Clones current symbol shape option object to another new symbol shape option object.
        /// </summary>
        public ISymbolShapeOption clone()
        {
            var symbolShape = new _SymbolShapeOption(null, _strictMode);
            symbolShape._setOption(this.option());
            symbolShape._name = this._name;
            symbolShape._content = this._content;
            return symbolShape;
        }
    }
}
