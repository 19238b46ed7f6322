using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// builder for text cartesian plot encodings
    /// </summary>
    public class _TextEncodingsDefinitionBuilder : _CartesianEncodingsDefinitionBuilder
    {
        protected override ICartesianHierarchicalCategoryEncodingDefinition _createCategoryEncodingDefinition(ICategoryEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            ICartesianHierarchicalCategoryEncodingDefinition ret = base._createCategoryEncodingDefinition(option, context);

            if (ret != null && ret._dataFieldDefinitions.Count == 1)
            {
                return ret;
            }

            return null;
        }

        /// <summary>
        /// create value encoding definitions
        /// </summary>
        /// <param name="plotDefinition">plot definition</param>
        /// <param name="encodingOptions">value encoding options</param>
        /// <param name="context">encodings definition context</param>
        /// <returns>generated value encoding definitions</returns>
        protected override List<IValueEncodingDefinition> _createValueEncodingDefinitions(IPlotDefinition plotDefinition, List<IValueEncodingOption> encodingOptions, ICartesianEncodingsDefinitionContext context)
        {
            var retList = new List<IValueEncodingDefinition>();
            foreach (var option in encodingOptions)
            {
                IValueEncodingDefinition definition = _createValueEncodingDefinition(option, context);
                if (definition != null)
                {
                    retList.push(definition);
                }
            }
            return retList;
        }

        /// <summary>
        /// create value encoding definition per value option
        /// </summary>
        /// <param name="option">value encoding option</param>
        /// <param name="context">encodings definition context</param>
        /// <returns>generated value encoding definitions</returns>
        protected override IValueEncodingDefinition _createValueEncodingDefinition(IValueEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            IValueEncodingDefinition ret = null;

            /// create xy encoding definition when x is undefined
            if (context._categoryEncodingDefinition == null)
            {
                ret = _createXyValueEncodingDefinition(option, context._dataSchema);

                if (ret != null)
                {
                    return ret;
                }

                /// create aggergate value encoding definition when x is undefined
                ret = _createAggregateValueEncodingDefinition(option, context._dataSchema, null, true);

                if (ret != null)
                {
                    return ret;
                }
            }
            else
            {
                ret = _createAggregateValueEncodingDefinition(option, context._dataSchema, Aggregate.first);

                if (ret != null)
                {
                    return ret;
                }
            }

            return null;
        }

        /// <summary>
        /// create background color encoding definition
        /// </summary>
        /// <param name="option">background color encoding option</param>
        /// <param name="context">encodings definition context</param>
        /// <returns>generated background color encoding definition</returns>
        protected override IEncodingLegendDefinition _createBackgroundColorEncodingDefinition(IBackgroundColorEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            return null; // ignore color for text
        }

        /// <summary>
        /// create text encoding definition
        /// </summary>
        /// <param name="option">text encoding option</param>
        /// <param name="context">encodings definition context</param>
        /// <returns>generated text encoding definition</returns>
        protected override IAggregateContentEncodingDefinition _createTextEncodingDefinition(IContentEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            return null; // ignore content for text
        }
    }
}
