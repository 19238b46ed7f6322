/*
 * Declares a builder that creates a string wrap policy from a list of plugin options.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public interface IStringWrapPolicyPluginBuilder
    {
        IStringWrapPolicy _buildStringWrapPolicy(List<IConfigPluginOption> pluginOptions);
    }
}
