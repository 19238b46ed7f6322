/*
 * Builds a data source definition from a data option together with a list of plugin options.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataSourceDefinitionPluginBuilder
    {
        IDataSourceDefinition _buildDataSourceDefinition(IDataOption dataOption, List<IConfigPluginOption> pluginOptions);
    }
}
