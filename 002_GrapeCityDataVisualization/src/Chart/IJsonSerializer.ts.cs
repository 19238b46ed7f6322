/*
 * Serializes any object value through the given JSON writer.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSerializer
    {
        void _serialize(IJsonWriter jsonWriter, object value);
    }
}
