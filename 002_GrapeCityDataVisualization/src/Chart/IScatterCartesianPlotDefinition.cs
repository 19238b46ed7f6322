namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of a scatter plot on cartesian axes; overlays and legends tell the plot kinds apart by it.
    /// </summary>
    public interface IScatterCartesianPlotDefinition : ICartesianPlotDefinition
    {
    }
}
