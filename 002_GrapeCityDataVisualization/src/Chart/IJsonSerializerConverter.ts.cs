/*
 * Converter that reports whether it handles a value and writes that value as JSON.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSerializerConverter
    {
        bool _canConvert(object value);
        void _writeJson(IJsonWriter jsonWriter, object value, IJsonSerializerContext context);
    }
}
