/*
 * Plot model that exposes a sankey chart's node models and flow models as lists.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyPlotModel : IPlotModel
    {
        List<ISankeyNodeModel> nodes { get; }

        List<ISankeyFlowModel> flows { get; }
    }
}
