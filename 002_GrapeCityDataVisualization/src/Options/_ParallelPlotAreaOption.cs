/*
 * Adds a parallel property to the plot-area options to hold a parallel-coordinates configuration.
 * Its attributes name _ParallelConfigOption for object values and also accept null.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    // 坐标系配置
    public partial class _ParallelPlotAreaOption : _PlotAreaOption,IParallelPlotAreaOption
    {
        private IParallelConfigOption __parallel;
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_ParallelConfigOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public IParallelConfigOption parallel
        {
            get { return __parallel; }
            set
            {
                if (__parallel != value)
                {
                    __parallel = value;
                }
            }
        }
        /// <summary>
        /// The default is set before option is applied, so JSON values are kept. The base receives
        /// no JSON because the default assignment below runs after the base constructor and would
        /// replace anything parsed there.
        /// </summary>
        public _ParallelPlotAreaOption(System.Text.Json.JsonElement? option = default(System.Text.Json.JsonElement?), bool? strictMode = default(bool?)) : base(default(System.Text.Json.JsonElement?), strictMode)
        {
            __parallel = default(IParallelConfigOption);
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
