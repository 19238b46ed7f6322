namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of a high-low-open-close stock plot on cartesian axes; overlays and legends tell the plot kinds apart by it.
    /// </summary>
    public interface IHlocPlotDefinition : ICartesianPlotDefinition
    {
    }
}
