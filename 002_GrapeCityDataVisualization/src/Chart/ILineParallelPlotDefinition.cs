namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of a parallel plot drawn with lines.
    /// </summary>
    public interface ILineParallelPlotDefinition : IParallelPlotDefinition
    {
    }
}
