namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of a hierarchical plot (treemap, sunburst); its encodings are hierarchical encodings.
    /// </summary>
    public interface IHierarchicalPlotDefinition : IPlotDefinition, IWithEncodingsDefinition<IHierarchicalEncodingsDefinition>
    {
    }
}
