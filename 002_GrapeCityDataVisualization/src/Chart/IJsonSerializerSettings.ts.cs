/*
 * Serializer switches for skipping null values, read-only fields and read-only properties, and for
 * including fields.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSerializerSettings
    {
        bool _getIgnoreNullValues();
        bool _getIgnoreReadOnlyFields();
        bool _getIgnoreReadOnlyProperties();
        bool _getIncludeFields();
    }
}
