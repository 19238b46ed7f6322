/*
 * Declares a policy applied to one axis view, given the full axis view list and a plugin option.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisAddtionalPolicy : IQueryInterface
    {
        void apply(IAxisView axisView, List<IAxisView> axisViews, IConfigPluginOption pluginOption);
    }
}
