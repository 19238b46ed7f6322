/*
 * A schema description for null that carries only its type string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaNullDescription : IJsonSchemaDescription
    {
        string type { get; }
    }
}
