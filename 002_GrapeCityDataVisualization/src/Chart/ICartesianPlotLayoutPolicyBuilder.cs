/*
 * Builds a layout policy for a plot view from its plugin options.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPlotLayoutPolicyBuilder: IQueryInterface
    {
        /// <summary>
        /// Takes the whole list of plugin options rather than a single option.
        /// </summary>
        ICartesianPlotLayoutPolicy _buildCartesianPlotLayoutPolicy(ICartesianPlotView plotView, List<IConfigPluginOption> pluginOptions);
    }
}
