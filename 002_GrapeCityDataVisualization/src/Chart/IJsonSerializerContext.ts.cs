/*
 * Gives converters access to the serializer settings and to the serializer itself.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSerializerContext
    {
        IJsonSerializerSettings _getJsonSerializerSettings();
        IJsonSerializer _getJsonSerializer();
    }
}
