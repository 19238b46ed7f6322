/*
 * Plot data that returns the list of sankey flow data.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyPlotData : IPlotData
    {
        List<ISankeyFlowData> _getSankeyFlowsData();
    }
}
