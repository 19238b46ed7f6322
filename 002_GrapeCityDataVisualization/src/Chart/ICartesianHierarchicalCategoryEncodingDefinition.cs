/*
 * Adds an optional date mode to the hierarchical category encoding; a null value means no date
 * mode is set.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 笛卡尔系的分类编码定义
    /// </summary>
    public interface ICartesianHierarchicalCategoryEncodingDefinition :
        IHierarchicalCategoryEncodingDefinition
    {
        DateMode? _dateMode { get; }
    }
}
