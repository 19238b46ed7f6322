/*
 * Holds the layout settings of a text plot: a format code, a category label style and four spacing
 * values. Each spacing setter passes the value through a number validator built for non-negative
 * finite integers with no upper bound. It then stores what the validator returns. The constructor
 * writes the defaults straight into the fields, bypassing those validators, and then applies any
 * JSON input.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>文本图表的配置。</summary>
    public class _TextPlotConfigOption : _Option, ITextPlotConfigOption
    {
        /// <summary>格式代码。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string format
        {
            get => this._format;
            set
            {
                if (this._format != value) { this._format = value; }
            }
        }
        private string _format;

        /// <summary>绝对坐标轴（类别轴）的标签的文本样式。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption categoryStyle
        {
            get => this._categoryStyle;
            set
            {
                // Unlike the text overlay's textStyle, this setter accepts null, so the category
                // style can be cleared.
                if (this._categoryStyle != value) { this._categoryStyle = value; }
            }
        }
        private ITextStyleOption _categoryStyle;

        /// <summary>符号与文本之间的空间。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberValidator), true, 0, null, true)]
        public double symbolSpace
        {
            get => this._symbolSpace;
            set
            {
                // A builder is created on every assignment with integer, minimum 0, no maximum and
                // finite checks. The validator also receives the property key and this instance,
                // and its return value replaces value before the comparison below.
                value = new _NumberValidator.Builder()
                 .integer(true)
                 .min(0)
                 .max(null)
                 .finite(true)
                 .build()
                    .validate(value, _JsonPropertyKeys.symbolSpace, this);
                if (this._symbolSpace != value) { this._symbolSpace = value; }
            }
        }
        private double _symbolSpace;

        /// <summary>序列堆栈项之间的空间。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberValidator), true, 0, null, true)]
        public double seriesSpace
        {
            get => this._seriesSpace;
            set
            {
                // Uses the same rules as symbolSpace; a value such as 4 meets every rule the
                // builder sets, being whole, at least 0 and finite.
                value = new _NumberValidator.Builder()
                 .integer(true)
                 .min(0)
                 .max(null)
                 .finite(true)
                 .build()
                    .validate(value, _JsonPropertyKeys.seriesSpace, this);
                if (this._seriesSpace != value) { this._seriesSpace = value; }
            }
        }
        private double _seriesSpace;

        /// <summary>类别之间的空间。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberValidator), true, 0, null, true)]
        public double categorySpace
        {
            get => this._categorySpace;
            set
            {
                // Uses the same validation as the other spacing values; only the property key
                // passed to the validator differs, so the validator is told it is checking
                // categorySpace.
                value = new _NumberValidator.Builder()
                 .integer(true)
                 .min(0)
                 .max(null)
                 .finite(true)
                 .build()
                    .validate(value, _JsonPropertyKeys.categorySpace, this);
                if (this._categorySpace != value) { this._categorySpace = value; }
            }
        }
        private double _categorySpace;

        /// <summary>维度之间的空间。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberValidator), true, 0, null, true)]
        public double dimensionSpace
        {
            get => this._dimensionSpace;
            set
            {
                value = new _NumberValidator.Builder()
                 .integer(true)
                 .min(0)
                 .max(null)
                 .finite(true)
                 .build()
                    .validate(value, _JsonPropertyKeys.dimensionSpace, this);
                if (this._dimensionSpace != value) { this._dimensionSpace = value; }
            }
        }
        private double _dimensionSpace;

        /// <summary>构造一个新的文本图表的配置实例。</summary>
        /// <param name="option">设置当前实例的属性数据。</param>
        /// <param name="strictMode">设置是否以严格模式处理输入数据。</param>
        public _TextPlotConfigOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            this._format = null;
            this._categoryStyle = null;
            // 0 satisfies the validators' minimum, so these defaults fit the rules even though
            // they are written to the fields directly.
            this._symbolSpace = 0;
            this._seriesSpace = 0;
            this._categorySpace = 0;
            this._dimensionSpace = 0;

            // This runs after all six defaults, so input values take precedence; the base was
            // given null, so the input is handled only here.
            if (option != null) _Option._setOption(this, option.Value, strictMode);
        }
    }
}
