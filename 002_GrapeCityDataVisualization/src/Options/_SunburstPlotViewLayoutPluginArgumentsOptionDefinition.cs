using System.CodeDom.Compiler;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents the options class for parameters of the sunburst plot.
    /// 旭日图的参数选项。
    /// </summary>
    [GeneratedCode("GcChart", _SharedVersion.Value)]
    public partial class _SunburstPlotViewLayoutPluginArgumentsOption : _Option, ISunburstPlotViewLayoutPluginArgumentsOption
    {
        private double? _radius = default;

        /// <summary>
        /// Sets the percentage for the radius extents.
        /// 设置半径范围的百分比。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 0, 1, true)]
        public double? radius
        {
            get => _radius;
            set
            {
                value = new _NumberOrNullValidator(true, 0, 1, true).validate(value, _ErrorMessageGetter.Argument(SR.V_RadiusError), this);
                if (_radius != value)
                {
                    _radius = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="_SunburstPlotViewLayoutPluginArgumentsOption"/> class, and set properties by option if option is not null.
        /// </summary>
        /// <param name="option">The JsonElement to set options.</param>
        /// <param name="strictMode">Whether is in strict mode.</param>
        public _SunburstPlotViewLayoutPluginArgumentsOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _radius = null;
            if (option.HasValue)
            {
                _JsonOptionHelper.applyOption(this, option, strictMode);
            }
        }
    }
}
