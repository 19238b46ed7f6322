/*
 * Exposes a strongly typed encodings definition, restricted to reference types implementing
 * IEncodingsDefinition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithEncodingsDefinition<TEncodingsDefinition> where TEncodingsDefinition : class, IEncodingsDefinition
    {
        TEncodingsDefinition _getGenericEncodingsDefinition();
    }
}
