namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Configuration options on Sankey Plot.
    /// </summary>
    public interface ISankeyPlotConfigOption : IPlotConfigOption
    {
        /// <summary>
        /// Configuration options for nodes.
        /// </summary>
        ISankeyNodeOption node { get; set; }

        /// <summary>
        /// Configuration options for flows.
        /// </summary>
        ISankeyFlowOption flow { get; set; }
    }
}
