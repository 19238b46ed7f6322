/*
 * JSON schema description constraining a string by a pattern.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaStringPatternDescription : IJsonSchemaDescription
    {
        string type { get; }
        string pattern { get; }
    }
}
