namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface for a plot data model in the sankey plot.
    /// </summary>
    public interface ISankeyPlotDataModel : IPlotDataModel
    {
        List<ISankeyFlowDataModel> _flows { get; }
    }
}
