/*
 * Holds the settings of a text annotation overlay: a fixed type, the text, an optional width and
 * angle, and a text style, on top of the inherited annotation settings. Fields start unset, and
 * any JSON input is applied after that so it overrides them. _copy pulls every property, inherited
 * ones included, from another text overlay through the setters. Each setter's own rule therefore
 * still applies during the copy, such as the textStyle null guard.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>文本覆盖层。</summary>
    public class _TextOverlayOption : _AnnotationOverlayOption, ITextOverlayOption
    {
        /// <summary>类型。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get => this.__type;
            set
            {
            }
        }

        /// <summary>文本。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string text
        {
            get => this._text;
            set
            {
                if (this._text != value) { this._text = value; }
            }
        }
        private string _text;

        /// <summary>文本宽度。常用于多行换行。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? width
        {
            get => this._width;
            set
            {
                if (this._width != value) { this._width = value; }
            }
        }
        private double? _width;

        /// <summary>文本角度。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? angle
        {
            get => this._angle;
            set
            {
                if (this._angle != value) { this._angle = value; }
            }
        }
        private double? _angle;

        /// <summary>文本样式。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle
        {
            get => this._textStyle;
            set
            {
                // A null assignment is ignored, so once a style is set it cannot be cleared
                // through this property; the field is null only until the first non-null value
                // arrives.
                if (value != null)
                {
                    this._textStyle = value;
                }
            }
        }
        private ITextStyleOption _textStyle;

        /// <summary>构造一个新的文本覆盖层实例。</summary>
        /// <param name="option">设置当前实例的属性数据。</param>
        /// <param name="strictMode">设置是否以严格模式处理输入数据。</param>
        public _TextOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            this.__type = "";
            this._text = null;
            this._width = null;
            this._angle = null;
            this._textStyle = null;

            // The base constructor was given null, so the input is applied here, after the resets
            // above.
            if (option != null) _Option._setOption(this, option.Value, strictMode);
        }

        /// <summary>复制指定的文本覆盖层的属性数据到当前实例。</summary>
        /// <param name="option">包含源属性数据的实例。</param>
        public void _copy(ITextOverlayOption option)
        {
            // A null source leaves this instance untouched rather than clearing it.
            if (option == null) return;

            this.type = option.type;
            this.label = option.label;
            this.display = option.display;
            this.pointPath = option.pointPath;
            this.rules = option.rules;
            this.position = option.position;
            this.placement = option.placement;
            this.offset = option.offset;
            this.text = option.text;
            this.width = option.width;
            this.angle = option.angle;
            // If the source has no style, this instance keeps its own because the setter drops
            // null. Otherwise the interface reference is assigned rather than duplicated, so both
            // instances share the same style object afterwards.
            this.textStyle = option.textStyle;
            this.style = option.style;
        }
    }
}
