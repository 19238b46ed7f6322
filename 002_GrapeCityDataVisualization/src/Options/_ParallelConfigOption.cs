/*
 * Holds one parallel-coordinates configuration in a single axis property. Its converter attributes
 * name _ParallelAxisOption for object values and also accept null.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    // 并行坐标图的配置
    public partial class _ParallelConfigOption : _Option, IParallelConfigOption
    {
        private IParallelAxisOption __axis;
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_ParallelAxisOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public IParallelAxisOption axis
        {
            get { return __axis; }
            set
            {
                if (__axis != value)
                {
                    __axis = value;
                }
            }
        }
        /// <summary>
        /// The base is handed no JSON so that the axis default set below cannot overwrite a parsed
        /// value. option is applied only after the default is in place.
        /// </summary>
        public _ParallelConfigOption(System.Text.Json.JsonElement? option = default(System.Text.Json.JsonElement?), bool? strictMode = default(bool?)) : base(default(System.Text.Json.JsonElement?), strictMode)
        {
            __axis = default(IParallelAxisOption);
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
