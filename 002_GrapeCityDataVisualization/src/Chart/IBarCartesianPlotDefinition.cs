namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of a bar (or column, pie, funnel) plot on cartesian axes; overlays and legends tell the plot kinds apart by it.
    /// </summary>
    public interface IBarCartesianPlotDefinition : ICartesianPlotDefinition
    {
    }
}
