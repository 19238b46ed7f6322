/*
 * Dimension encoding for the X field with a null-exclusion flag, filter and sort definitions, and
 * the X data field definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //编码方案的开发需求，此编码是专门编码X字段的
    public interface IXFieldEncodingDefinition : IDimensionEncodingDefinition
    {
        bool _excludeNulls { get; }
        IFilterDefinition _filterDefinition { get; }
        ISortDefinition _sortDefinition { get; }

        //must not be null
        IDataFieldDefinition _getXDataFieldDefinition();
    }
}
