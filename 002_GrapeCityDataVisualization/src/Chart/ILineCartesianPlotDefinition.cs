namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of a line plot on cartesian axes; overlays and legends tell the plot kinds apart by it.
    /// </summary>
    public interface ILineCartesianPlotDefinition : ICartesianPlotDefinition
    {
    }
}
