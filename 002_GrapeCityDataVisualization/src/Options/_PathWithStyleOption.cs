/*
 * Pairs a path string with an optional style, each checked by its own validator before it is
 * stored, and supports cloning. clone builds a fresh instance without JSON and carries over the
 * source's option() data. It deep-copies the style through the style clone maker and shares the
 * immutable content string.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    // 绘制路径
    public partial class _PathWithStyleOption : _Option,IPathWithStyleOption,ICloneable<IPathWithStyleOption>
    {
        // 路径
        private string __content;
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [Validator(typeof(_PathWithStyleOptionContentValidator), false)]
        public string content
        {
            get { return __content; }
            set
            {
                // The stored content is the validator's result, not the raw argument.
                value = new _PathWithStyleOptionContentValidator(false).validate(value, "content", this);

                if (__content != value)
                {
                    __content = value;
                }
            }
        }
        // 样式
        private IStyleOption __style;
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [Validator(typeof(_PathWithStyleOptionStyleValidator), true)]
        public IStyleOption style
        {
            get { return __style; }
            set
            {
                value = new _PathWithStyleOptionStyleValidator(true).validate(value, "style", this);

                if (__style != value)
                {
                    __style = value;
                }
            }
        }
        /// <summary>
        /// The defaults come before the JSON step, so parsed content and style are not overwritten.
        /// The base is passed no JSON for the same reason.
        /// </summary>
        public _PathWithStyleOption(System.Text.Json.JsonElement? option = default(System.Text.Json.JsonElement?), bool? strictMode = default(bool?)) : base(default(System.Text.Json.JsonElement?), strictMode)
        {
            __content = default(string);
            __style = default(IStyleOption);
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        public IPathWithStyleOption clone()
        {
            // The copy keeps this instance's strict mode and starts from its defaults, since no
            // JSON is passed.
            var p = new _PathWithStyleOption(default(JsonElement?), _strictMode);
            p._setOption(option());
            // Fields are assigned directly, which skips the setters' validators. A null style
            // stays null instead of being passed to the clone maker.
            p.__style = __style is null ? null : _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(__style);
            p.__content = __content;
            return p;
        }
    }
}
