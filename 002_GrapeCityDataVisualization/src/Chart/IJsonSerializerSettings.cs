/*
 * Flags that control whether null values, read-only fields and read-only properties are skipped,
 * and whether fields are included.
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
