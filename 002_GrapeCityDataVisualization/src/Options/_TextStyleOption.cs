/*
 * A text style option whose properties all come from _BaseTextStyleOption; clone makes a new
 * instance with the same strict mode, carries over option() and copies the inherited values
 * through _copyTo.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 一组用于定制文本样式的属性。
    /// </summary>
    public class _TextStyleOption : _BaseTextStyleOption, ITextStyleOption
    {
        public _TextStyleOption(JsonElement? option = null, bool? strictMode = null) : base(option, strictMode) { }

        public ITextStyleOption clone()
        {
            var style_option = new _TextStyleOption(null, _strictMode);
            style_option._setOption(option());
            _copyTo(style_option);
            return style_option;
        }
    }
}
