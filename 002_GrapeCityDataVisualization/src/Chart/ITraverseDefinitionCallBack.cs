/*
 * Callback invoked with each definition, restricted to reference types that implement IDefinition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate void ITraverseDefinitionCallBack<TDefinition>(TDefinition definition) where TDefinition : class, IDefinition;
}
