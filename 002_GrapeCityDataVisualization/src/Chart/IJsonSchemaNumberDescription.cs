/*
 * A number schema with optional minimum and maximum bounds, and flags that mark each bound as
 * exclusive.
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
