/*
 * Holds three optional text-decoration flags (overline, line-through, underline) read from JSON,
 * and can copy itself. Each flag is a nullable bool that starts as null, meaning unset. The
 * constructor applies any input only after setting those defaults. clone first builds a twin from
 * the raw input data and then copies the current flags over it.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>文本装饰。</summary>
    public class _TextDecorationOption : _Option, ITextDecorationOption
    {
        /// <summary>是否显示上划线。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool? overline
        {
            get => this._overline;
            set
            {
                // null and false compare unequal here, so assigning false to an unset flag stores
                // false instead of leaving null.
                if (this._overline != value) { this._overline = value; }
            }
        }
        private bool? _overline;

        /// <summary>是否显示删除线。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool? lineThrough
        {
            get => this._lineThrough;
            set
            {
                if (this._lineThrough != value) { this._lineThrough = value; }
            }
        }
        private bool? _lineThrough;

        /// <summary>是否显示下划线。</summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool? underline
        {
            get => this._underline;
            set
            {
                if (this._underline != value) { this._underline = value; }
            }
        }
        private bool? _underline;

        /// <summary>构造一个新的文本装饰实例。</summary>
        /// <param name="option">设置当前实例的属性数据。</param>
        /// <param name="strictMode">设置是否以严格模式处理输入数据。</param>
        public _TextDecorationOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            this._overline = null;
            this._lineThrough = null;
            this._underline = null;

            // The base gets null instead of the input, so the input is applied here, after the
            // three flags are reset; applied earlier, those resets would wipe the values taken
            // from it.
            if (option != null) _Option._setOption(this, option.Value, strictMode);
        }

        /// <summary>克隆文本装饰。</summary>
        public ITextDecorationOption clone()
        {
            //对象克隆
            var option = new _TextDecorationOption(null, this._strictMode);
            //设置原始数据
            option._setOption(this.option());
            //复制已设置的数据
            option._overline = this._overline;
            option._lineThrough = this._lineThrough;
            option._underline = this._underline;

            // The flags are copied last and straight into the fields, so the clone reports this
            // instance's current flags even if they were changed after construction and no longer
            // match the raw data set above.
            return option;
        }
    }
}
