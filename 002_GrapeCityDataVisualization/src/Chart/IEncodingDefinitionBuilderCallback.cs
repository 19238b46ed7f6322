/*
 * Delegate building an encoding definition from an option and an encodings context; the three type
 * arguments must be classes implementing IOption, IEncodingsDefinitionContext and
 * IEncodingDefinition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public delegate TEncodingDefinition IEncodingDefinitionBuilderCallback<TOption, TEncodingsDefinitionContext, TEncodingDefinition>(TOption option, TEncodingsDefinitionContext context)
        where TOption : class, IOption
        where TEncodingsDefinitionContext : class, IEncodingsDefinitionContext
        where TEncodingDefinition : class, IEncodingDefinition;
}
