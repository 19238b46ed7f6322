/*
 * Builds the tree map header visibility policy from a plugin configuration option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITreeMapHeaderPolicyBuilder : IQueryInterface
    {
        ITreeMapHeaderPolicy _buildTreeMapHeaderPolicy(IConfigPluginOption pluginOption);
    }
}
