/*
 * A schema description that points to another schema through a reference string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaRefDescription : IJsonSchemaDescription
    {
        string reference { get; }
    }
}
