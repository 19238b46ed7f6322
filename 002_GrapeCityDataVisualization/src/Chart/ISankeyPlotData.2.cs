/*
 * Plot data for a Sankey chart, which hands out its flows as one list.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyPlotData : IPlotData, IQueryInterface
    {
        List<ISankeyFlowData> _getSankeyFlowsData();
    }
}
