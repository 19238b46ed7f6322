/*
 * Category encoding with a null-exclusion flag, a filter and two sort definitions.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 分类编码
    /// </summary>
    public interface ICategoryEncodingDefinition : IEncodingDefinition
    {
        bool _excludeNulls { get; }
        IFilterDefinition _filterDefinition { get; }
        ISortDefinition _sortDefinition { get; }
        /// <summary>
        /// A second sort definition, kept apart from the main one and named for data slices.
        /// </summary>
        ISortDefinition _dataSliceSortDefinition { get; }
    }
}
