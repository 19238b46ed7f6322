/*
 * Gives converters access to both the serializer settings and the serializer itself.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSerializerContext
    {
        IJsonSerializerSettings _getJsonSerializerSettings();

        IJsonSerializer _getJsonSerializer();
    }
}
