namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of an area plot on cartesian axes; overlays and legends tell the plot kinds apart by it.
    /// </summary>
    public interface IAreaCartesianPlotDefinition : ICartesianPlotDefinition
    {
    }
}
