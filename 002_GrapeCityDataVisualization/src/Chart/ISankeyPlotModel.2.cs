/*
 * Model form of a Sankey plot, exposing its node models and flow models as two lists.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyPlotModel : IPlotModel, IViewModel, IModel, IQueryInterface
    {
        List<ISankeyNodeModel> nodes { get; }
        List<ISankeyFlowModel> flows { get; }
    }
}
