/*
 * Declares a layout policy that arranges a cartesian plot view and has a separate percentage-wise
 * step, plus a queryable builder that creates such a policy for a plot view from its plugin
 * options.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPlotLayoutPolicy
    {
        void _layout(ICartesianPlotView plotView);
        void _percentagewise(ICartesianPlotView plotView);
    }

    public interface ICartesianPlotLayoutPolicyBuilder : IQueryInterface
    {
        ICartesianPlotLayoutPolicy _buildCartesianPlotLayoutPolicy(ICartesianPlotView plotView, List<IConfigPluginOption> pluginOptions);
    }
}
