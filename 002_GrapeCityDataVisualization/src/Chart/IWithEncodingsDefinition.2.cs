/*
 * Declares an object exposing its typed encodings definition, restricted to reference types that
 * are encodings definitions.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithEncodingsDefinition<TEncodingsDefinition> where TEncodingsDefinition : class, IEncodingsDefinition
    {
        TEncodingsDefinition _getGenericEncodingsDefinition();
    }
}
