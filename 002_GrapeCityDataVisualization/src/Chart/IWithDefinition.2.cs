/*
 * Declares an object exposing its typed definition, restricted to reference types that are
 * definitions.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithDefinition<TDefinition> where TDefinition:class,IDefinition
    {
        TDefinition _getDefinition();
    }
}
