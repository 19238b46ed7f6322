using System.CodeDom.Compiler;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents style options.
    /// 表示样式选项。
    /// </summary>
    [GeneratedCode("GcChart", _SharedVersion.Value)]
    public partial class _StyleOption : _BaseStyleOption, ICloneable<IStyleOption>
    {

        #region construct

        /// <summary>
        /// Initializes a new instance of the <see cref="_StyleOption"/> class, and set properties by option if option is not null.
        /// </summary>
        /// <param name="option">The JsonElement to set options.</param>
        /// <param name="strictMode">Whether is in strict mode.</param>
        public _StyleOption(JsonElement? option = null, bool? strictMode = null) : base(option, strictMode)
        {
        }
        #endregion

        /// <summary>
        /// Clones current style option object to another new styleOption object.
        /// </summary>
        public IStyleOption clone()
        {
            var style = new _StyleOption(null, _strictMode);
            _copyStyleTo(style);
            style._setOption(this.option());
            return style;
        }
    }
}
