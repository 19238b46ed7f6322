using System.CodeDom.Compiler;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// The options class for the visual settings of the view manager.
    /// 视图管理器的选项类。
    /// </summary>
    [GeneratedCode("GcChart", _SharedVersion.Value)]
    public partial class _SjsLegendViewManagerOption : _Option, ISjsLegendViewManagerOption
    {
        private bool _showLegendWithoutOverlappingChart = default;
        private SjsLegendPosition? _excelPosition = default;
        private ISjsLegendSymbolSizeOption _symbolSize = default;

        /// <summary>
        /// Whether legend can be overlapped with plot area
        /// If LegendViewManagerPos.auto or LegendViewManagerPos.inside,
        /// legend can't be overlapped with plot area if value is true.
        /// 是否需要保证图例不重复. 如果为真，LegendViewManagerPos.auto或LegendViewManagerPos.inside会取消重复。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool showLegendWithoutOverlappingChart
        {
            get => _showLegendWithoutOverlappingChart;
            set
            {
                if (_showLegendWithoutOverlappingChart != value)
                {
                    _showLegendWithoutOverlappingChart = value;
                }
            }
        }

        /// <summary>
        /// The Excel-style position of the legend.
        /// 图例的Excel风格位置。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(SjsLegendPosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(SjsLegendPosition))]
        public SjsLegendPosition? excelPosition
        {
            get => _excelPosition;
            set
            {
                if (_excelPosition != value)
                {
                    _excelPosition = value;
                }
            }
        }

        /// <summary>
        /// The symbol size of view manager.
        /// 视图管理器的符号大小。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_SjsLegendSymbolSizeOption")]
        public ISjsLegendSymbolSizeOption symbolSize
        {
            get => _symbolSize;
            set
            {
                if (_symbolSize != value)
                {
                    _symbolSize = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="_SjsLegendViewManagerOption"/> class, and set properties by option if option is not null.
        /// </summary>
        /// <param name="option">The JsonElement to set options.</param>
        /// <param name="strictMode">Whether is in strict mode.</param>
        public _SjsLegendViewManagerOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _showLegendWithoutOverlappingChart = true;
            _excelPosition = null;
            _symbolSize = null;
            if (option.HasValue)
            {
                _JsonOptionHelper.applyOption(this, option, strictMode);
            }
        }
    }
}
