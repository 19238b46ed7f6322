/*
 * Declares a builder that creates a data source definition from data options, also given the list
 * of configured plugin options.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 数据源定义插件构造器
    /// </summary>
    public interface IDataSourceDefinitionPluginBuilder
    {
        IDataSourceDefinition _buildDataSourceDefinition(IDataOption dataOption, List<IConfigPluginOption> pluginOptions);

    }
}
