/*
 * Declares a builder that makes an IAxisLabelLayoutPolicy from an axis view and a list of plugin
 * options.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisLabelLayoutPolicyBuilder : IQueryInterface
    {
        IAxisLabelLayoutPolicy _buildAxisLabelLayoutPolicy(IAxisView axisView, List<IConfigPluginOption> pluginOptions);
    }
}
