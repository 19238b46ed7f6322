/*
 * Declares a builder that makes an IAxisLabelExpandPolicy from an axis view and a list of plugin
 * options.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisLabelExpandPolicyBuilder : IQueryInterface
    {
        IAxisLabelExpandPolicy _buildAxisLabelExpandPolicy(IAxisView axisView, List<IConfigPluginOption> pluginOptions);
    }
}
