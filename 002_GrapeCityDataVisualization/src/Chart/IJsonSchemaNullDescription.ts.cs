/*
 * JSON schema description for null, holding only its type string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaNullDescription : IJsonSchemaDescription
    {
        string type { get; }
    }
}
