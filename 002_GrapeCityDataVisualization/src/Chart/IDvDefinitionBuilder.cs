/*
 * Builds the Dv definition from a Dv option, the data source dictionary, the plugin collection and
 * an image info builder.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDvDefinitionBuilder : IQueryInterface
    {
        IDvDefinition _buildDvDefinition(IDvOption dvOption, IDataSourceDictionary dataSources, PluginCollection pluginCollection, IImageInfoBuilder imageInfoBuilder);
    }
}
