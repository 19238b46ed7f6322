/*
 * Declares a queryable builder that creates a data source definition from the data options alone.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 数据源定义构造器
    /// </summary>
    public interface IDataSourceDefinitionBuilder:IQueryInterface
    {
        IDataSourceDefinition _buildDataSourceDefinition(IDataOption dataOption);
    }
}
