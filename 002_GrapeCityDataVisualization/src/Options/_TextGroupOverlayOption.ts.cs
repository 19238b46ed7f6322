/*
 * Extends the text overlay with grouping data: a group name, an optional symbol shape, a nullable
 * group alignment, and horizontal and vertical alignments. Construction first runs the base
 * constructor with no input, which resets the inherited text fields. It then resets the group
 * fields here and finally applies the JSON input once, so input values win over every default. The
 * type property keeps whatever the constructor stored, because its setter ignores assigned values.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>文本组覆盖层。</summary>
    public class _TextGroupOverlayOption : _TextOverlayOption, ITextGroupOverlayOption
    {
        /// <summary>类型。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            // Returns the backing field, which the constructor sets to an empty string; the empty
            // setter means assignments never change it.
            get => this.__type;
            set
            {
            }
        }

        /// <summary>图例项分组的名称。常用的分组图例项属性设为相同的值。</summary>
        ///<remarks>
        ///如果不设置 groupName，默认取 text 作为 groupName 。如果 groupName 也不作为标识图例项的读取，文本可能重复。文本重复时，需通过修改文本或者指定 groupName 避免重复。
        ///</remarks>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string groupName
        {
            get => this._groupName;
            set
            {
                if (this._groupName != value) { this._groupName = value; }
            }
        }
        private string _groupName;

        /// <summary>图表项分组符号图形。不设置或无法识别时表示不显示符号图形。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextPlotTextSymbolOption")]
        public ITextPlotTextSymbolOption symbol
        {
            get => this._symbol;
            set
            {
                if (this._symbol != value) { this._symbol = value; }
            }
        }
        private ITextPlotTextSymbolOption _symbol;

        /// <summary>符号匹配后的坐标对齐方式。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AnnotationAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AnnotationAlign))]
        public AnnotationAlign? groupAlign
        {
            // groupAlign is nullable, so null stays distinct from start and means no group
            // alignment was given.
            get => this._groupAlign;
            set
            {
                if (this._groupAlign != value) { this._groupAlign = value; }
            }
        }
        private AnnotationAlign? _groupAlign;

        /// <summary>水平对齐方式。</summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AnnotationAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AnnotationAlign))]
        public AnnotationAlign hAlign
        {
            // Unlike groupAlign, this property has a non-nullable type and no null converter, so
            // it cannot be unset and falls back to start from the constructor; vAlign follows the
            // same rule.
            get => this._hAlign;
            set
            {
                if (this._hAlign != value) { this._hAlign = value; }
            }
        }
        private AnnotationAlign _hAlign;

        /// <summary>垂直对齐方式。</summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(AnnotationAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(AnnotationAlign))]
        public AnnotationAlign vAlign
        {
            get => this._vAlign;
            set
            {
                if (this._vAlign != value) { this._vAlign = value; }
            }
        }
        private AnnotationAlign _vAlign;

        /// <summary>构造一个新的文本组覆盖层实例。</summary>
        /// <param name="option">设置当前实例的属性数据。</param>
        /// <param name="strictMode">设置是否以严格模式处理输入数据。</param>
        public _TextGroupOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            this.__type = "";
            this._groupName = null;
            this._symbol = null;
            this._groupAlign = null;
            // Both alignments begin at start, while the nullable fields above begin as null,
            // meaning not set.
            this._hAlign = AnnotationAlign.start;
            this._vAlign = AnnotationAlign.start;

            // This runs last, after both the base and this class have reset their fields, so any
            // value in the input overrides these defaults; with no input the instance keeps them.
            if (option != null) _Option._setOption(this, option.Value, strictMode);
        }
    }
}
