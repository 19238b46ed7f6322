/*
 * A string schema constrained by a pattern string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaStringPatternDescription : IJsonSchemaDescription
    {
        string type { get; }
        string pattern { get; }
    }
}
