/*
 * Tests whether it can handle a value, then writes that value using the writer and the context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSerializerConverter
    {
        bool _canConvert(object value);
        void _writeJson(IJsonWriter jsonWriter, object? value, IJsonSerializerContext context);
    }
}
