/*
 * Extends the general plot configuration with a parallel property, whose attributes name
 * _ParallelOption for object values. It also answers interface queries made with its own interface
 * name.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    // 并行坐标图总配置
    public partial class _ParallelPlotConfigOption : _PlotConfigOption, IParallelPlotConfigOption
    {
        private IParallelOption __parallel;
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_ParallelOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public IParallelOption parallel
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
        /// The default comes first and option is applied last. The base constructor is given no
        /// JSON, because the default below would overwrite whatever it parsed.
        /// </summary>
        public _ParallelPlotConfigOption(System.Text.Json.JsonElement? option = default(System.Text.Json.JsonElement?), bool? strictMode = default(bool?)) : base(default(System.Text.Json.JsonElement?), strictMode)
        {
            __parallel = default(IParallelOption);
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }

        /// <summary>
        /// Returns this instance only when name is exactly "IParallelPlotConfigOption", using an
        /// ordinal, case-sensitive comparison. Any other name, including null, is left to the base
        /// class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IParallelPlotConfigOption")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
