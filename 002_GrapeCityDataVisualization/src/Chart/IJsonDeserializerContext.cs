/*
 * Deserialization state with an optional strict mode and an ignored flag that can be set.
 */
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonDeserializerContext
    {
        bool? _strictMode { get; }
        bool _isIgnored { get; set; }
    }
}
