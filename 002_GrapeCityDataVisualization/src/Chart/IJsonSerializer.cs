/*
 * Writes any value, including null, through a JSON writer.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSerializer
    {
        void _serialize(IJsonWriter jsonWriter, object? value);
    }
}
