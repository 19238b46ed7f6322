/*
 * Options for the text of a trendline equation: the equation string, a style, and left and top
 * positions, all nullable and null by default. It extends _TrendlineTextOption, and its
 * constructor passes null to the base so that JsonOption.to applies the JSON only after these
 * fields are reset. No setter validates its input; the inequality checks only skip storing a value
 * equal to the current one.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 一组用于控制趋势线表达式的属性。
    /// </summary>
    public class _TrendlineEquationOption : _TrendlineTextOption, ITrendlineEquationOption
    {
        private string? lo;
        private IStyleOption? m;
        private double? gk;
        private double? gl;
        /// <inheritdoc cref="ITrendlineEquationOption.equationText" />
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string? equationText
        {
            // Every converter on this class gets true as its second argument; keep the same
            // pattern when adding properties.
            get
            {
                return lo;
            }
            set
            {
                if (lo != value)
                    lo = value;
            }
        }
        /// <inheritdoc cref="ITrendlineLabelOption.style"/>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption? style
        {
            get
            {
                return m;
            }
            set
            {
                if (m != value)
                    m = value;
            }
        }
        /// <inheritdoc cref="ITrendlineLabelOption.left" />
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? left
        {
            get
            {
                return gk;
            }
            // Left and top are stored as given with no range check, so negative or very large
            // numbers pass through unchanged.
            set
            {
                var old = gk;
                if (old != value)
                {
                    gk = value;
                }
            }
        }
        /// <inheritdoc cref="ITrendlineLabelOption.top" />
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? top
        {
            get
            {
                return gl;
            }
            set
            {
                var old = gl;
                if (old != value)
                {
                    gl = value;
                }
            }
        }
        public _TrendlineEquationOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            lo = null;
            m = null;
            gk = null;
            gl = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
