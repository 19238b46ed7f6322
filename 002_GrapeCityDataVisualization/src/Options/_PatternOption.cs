/*
 * Represents a pattern fill used as a color option: a foreground color plus a list of styled
 * paths, with type always reporting Pattern. The color setter rejects a pattern as the color,
 * which keeps patterns from nesting. clone copies the option data and deep-copies the color
 * through the color clone maker. It then rebuilds the path list, cloning each entry.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    // 样式
    public partial class _PatternOption : _Option,IPatternOption,ICloneable<IPatternOption>
    {
        /// <summary>
        /// The type is fixed: the getter always returns Pattern and the setter discards its
        /// argument.
        /// </summary>
        public ColorOptionType type { get { return GrapeCity.DataVisualization.Options.ColorOptionType.Pattern; } set { } }
        private IColorOption __color;
        // 前景色
        [_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public IColorOption color
        {
            get { return __color; }
            set
            {
                if (__color != value)
                {
                    __color = value;
                }
                // This check runs on the field after it has been assigned. A _PatternOption value
                // raises OptionError with Option_Property_Invalid, while null or any other color
                // passes.
                if (this.__color is _PatternOption)
                {
                    throw new GrapeCity.DataVisualization.Chart.OptionError(GrapeCity.DataVisualization.Chart.ErrorCode.Option_Property_Invalid,value);
                }
            }
        }
        private System.Collections.Generic.List<IPathWithStyleOption> __pattern;
        // 样式
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_PathWithStyleOption")]
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_PathWithStyleOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public System.Collections.Generic.List<IPathWithStyleOption> pattern
        {
            get { return __pattern; }
            set
            {
                if (__pattern != value)
                {
                    __pattern = value;
                }
            }
        }
        /// <summary>
        /// Fields get their defaults before option is applied. The base receives no JSON, since the
        /// assignments here would overwrite whatever it parsed.
        /// </summary>
        public _PatternOption(System.Text.Json.JsonElement? option = default(System.Text.Json.JsonElement?), bool? strictMode = default(bool?)) : base(default(System.Text.Json.JsonElement?), strictMode)
        {
            __color = default(IColorOption);
            __pattern = default(List<IPathWithStyleOption>);
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        public IPatternOption clone()
        {
            var s = new _PatternOption(default(JsonElement?), _strictMode);
            s._setOption(option());
            s.__color = __color is null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(__color);
            // A null pattern list stays null on the copy, which is its constructor default.
            // Otherwise a new list is built, so the copy never shares a list with the source.
            if (__pattern is not null)
            {
                var pattern = new System.Collections.Generic.List<IPathWithStyleOption>();
                foreach (var iter in this.__pattern)
                {
                    // Null entries are kept as null, so the copy has the same length and order as
                    // the source. Every other entry is cloned through the path-with-style clone
                    // maker.
                    pattern.push(iter is null ? null : _PathWithStyleOptionCloneMaker._pathWithStyleOptionCloneMaker._cloneOf(iter));
                }
                s.__pattern = pattern;
            }

            return s;
        }
    }
}
