/*
 * This parallel chart option has no settings of its own. Unlike its siblings, it passes option and
 * strictMode straight to the base constructor.
 */
using System.Text.Json.Nodes;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    // 并行坐标图的配置
    public partial class _ParallelOption : _Option, IParallelOption
    {
        public _ParallelOption(System.Text.Json.JsonElement? option = default(System.Text.Json.JsonElement?), bool? strictMode = default(bool?)) : base(option, strictMode)
        {

        }
    }
}
