/*
 * Picks the value encoding for line and scatter plots. Without a category encoding, it first tries
 * an XY value encoding and then an aggregate encoding with a null aggregate. Otherwise it uses an
 * aggregate encoding with Aggregate.None.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    public class _LineScatterCartesianEncodingsDefinitionBuilder : _CartesianEncodingsDefinitionBuilder
    {
        protected override IValueEncodingDefinition _createValueEncodingDefinition(IValueEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            IValueEncodingDefinition valueEncodingDefinition = null;
            if (context._categoryEncodingDefinition == null)
            {
                valueEncodingDefinition = this._createXyValueEncodingDefinition(option, context._dataSchema);
                if (valueEncodingDefinition != null)
                {
                    return valueEncodingDefinition;
                }
                valueEncodingDefinition = this._createAggregateValueEncodingDefinition(option, context._dataSchema, null, true);
                if (valueEncodingDefinition != null)
                {
                    return valueEncodingDefinition;
                }
            }
            // Reached when a category encoding exists, or when both earlier attempts return null.
            return this._createAggregateValueEncodingDefinition(option, context._dataSchema, Aggregate.None, true);
        }
    }

}
