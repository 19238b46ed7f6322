namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of a parallel plot drawn with filled areas.
    /// </summary>
    public interface IAreaParallelPlotDefinition : IParallelPlotDefinition
    {
    }
}
