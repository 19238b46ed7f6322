/*
 * Chooses a concatenation type; customArray holds an integer grouping path that matches the Custom
 * type.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    public interface IConcatOption: IOption
    {
        ConcatType type { get; set; }
        /// <summary>
        /// 自定义分组路径
        /// </summary>
        List<int> customArray { get; set; }
    }
}
