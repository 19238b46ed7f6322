/*
 * JSON schema description for a boolean, holding only its type string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaBooleanDescription : IJsonSchemaDescription
    {
        string type { get; }
    }
}
