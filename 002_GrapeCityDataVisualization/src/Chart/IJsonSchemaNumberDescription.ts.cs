/*
 * JSON schema number description with nullable minimum and maximum bounds and flags that make each
 * bound exclusive.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaNumberDescription : IJsonSchemaDescription
    {
        string type { get; }
        double? minimum { get; }
        double? maximum { get; }
        bool exclusiveMinimum { get; }
        bool exclusiveMaximum { get; }
    }
}
