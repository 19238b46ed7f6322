namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The data of a point of a hierarchical plot.
    /// </summary>
    public interface IHierarchicalPointData : IBaseHierarchicalPointData
    {
    }
}
