/*
 * Builds a string wrap policy from a list of config plugin options.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IStringWrapPolicyPluginBuilder
    {
        IStringWrapPolicy _buildStringWrapPolicy(List<IConfigPluginOption> pluginOptions);
    }
}
