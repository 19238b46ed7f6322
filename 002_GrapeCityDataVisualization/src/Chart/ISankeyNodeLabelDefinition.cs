namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of the labels drawn on the nodes of a sankey plot.
    /// </summary>
    public interface ISankeyNodeLabelDefinition : IDataLabelDefinition
    {
    }
}
