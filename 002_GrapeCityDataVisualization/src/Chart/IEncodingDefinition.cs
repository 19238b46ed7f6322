namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base of the encoding definitions (value, category, detail, legend ...) built from the encoding options.
    /// </summary>
    public interface IEncodingDefinition
    {
    }
}
