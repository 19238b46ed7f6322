/*
 * Picks the string wrap policy: the built-in builder collection builds one from the plugin options
 * and plugins, and a default word-wrap policy is used when it returns null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ComponentUtility
    {
        public static IStringWrapPolicy _buildStringWrapPolicy(List<IConfigPluginOption> pluginOptions, PluginCollection? pluginCollection = null)
        {
            var policy = _BuildInStringWrapPolicyBuilderCollection._buildInStringWrapPolicyBuilders()._buildStringWrapPolicy(pluginOptions, pluginCollection);
            if (policy != null)
            {
                return policy;
            }

            return new _DefaultWordWrapPolicy();
        }
    }
}
