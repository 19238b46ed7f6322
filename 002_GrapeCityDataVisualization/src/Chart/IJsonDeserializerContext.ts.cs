/*
 * Deserialization state with a nullable strict mode and a settable ignored flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonDeserializerContext
    {
        bool? _strictMode { get; }
        bool _isIgnored { get; set; }
    }
}
