/*
 * Creates value encodings for line and scatter plots. When no category encoding is defined, it
 * tries an xy value encoding first and then an aggregate encoding. If there is a category
 * encoding, or both attempts return null, it falls back to an aggregate encoding built with
 * Aggregate.none and true.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LineScatterCartesianEncodingsDefinitionBuilder : _CartesianEncodingsDefinitionBuilder
    {
		protected override IValueEncodingDefinition _createValueEncodingDefinition(IValueEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
			IValueEncodingDefinition result = null;
			if (context._categoryEncodingDefinition == null)
            {
				result = _createXyValueEncodingDefinition(option, context._dataSchema);
				if (result != null)
					return result;
				result = _createAggregateValueEncodingDefinition(option, context._dataSchema);
				if (result != null)
					return result;
            }

			// This line is reached whenever a category encoding exists, and also when both
			// attempts above return null.
			return _createAggregateValueEncodingDefinition(option, context._dataSchema, Aggregate.none, true);
        }
    }
}
