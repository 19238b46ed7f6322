/*
 * A schema description for booleans that carries only its type string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaBooleanDescription : IJsonSchemaDescription
    {
        string type { get; }
    }
}
