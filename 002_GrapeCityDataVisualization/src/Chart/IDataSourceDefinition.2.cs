/*
 * Declares how a data source definition builds a data source, either from data options or from
 * existing data slices, and then builds a query object over a data source.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 数据源定义接口
    /// </summary>
    public interface IDataSourceDefinition
    {
        IDataSource _buildDataSource(IDataOption dataOption);

        /// <summary>
        /// 根据DataSlices构建一个DataSource
        /// </summary>
        IDataSource _buildDataSourceWithSlices(IDataSlices dataSlices);

        /// <summary>
        /// 根据数据源获取一个查询对象
        /// </summary>
        IQuery _buildQuery(IDataSource dataSource);
    }
}
