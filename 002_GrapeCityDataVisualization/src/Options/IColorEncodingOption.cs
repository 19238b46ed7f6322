/*
 * Encodes a field as color, with optional aggregation and sorting and an explicit list of legend
 * item encodings.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public interface IColorEncodingOption : IEncodingOption
    {
        Aggregate? aggregate { get; set; }
        ISortEncodingOption sort { get; set; }
        /// <summary>
        /// 数据项定义列表，每一项定义需要配置value和style
        /// </summary>
        List<ILegendItemEncodingOption> items { get; set; }
    }
}
