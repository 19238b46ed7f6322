/*
 * Narrows the Cartesian encodings builder for text plots. A category encoding is kept only when it
 * has exactly one data field. Value encodings are built per option with nulls dropped, and their
 * form depends on whether the context holds a category encoding. Background color and text
 * encodings are switched off by returning null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <inheritdoc />
    public class _TextEncodingsDefinitionBuilder : _CartesianEncodingsDefinitionBuilder
    {
        /// <inheritdoc />
        protected override ICartesianHierarchicalCategoryEncodingDefinition _createCategoryEncodingDefinition(ICategoryEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            // A null base result, or one with zero or several data fields (e.g. two category
            // fields), ends in null.
            var eDef = base._createCategoryEncodingDefinition(option, context);
            switch (eDef)
            {
                case null:
                    break;
                default:                    
                    if (eDef._dataFieldDefinitions.Count == 1)
                        return eDef;
                    break;
            }
            return null;
        }

        /// <inheritdoc />
        protected override List<IValueEncodingDefinition> _createValueEncodingDefinitions(List<IValueEncodingOption> encodingOptions, ICartesianEncodingsDefinitionContext context)
        {
            var eDefs = new List<IValueEncodingDefinition>();
            // Options are handled in order, so surviving definitions keep the order of their
            // options. An empty option list yields an empty list, not null.
            foreach (var eOption in encodingOptions)
            {
                var eDef = _createValueEncodingDefinition(eOption, context);
                switch (eDef)
                {
                    case null:
                        break;
                    default:
                        eDefs.push(eDef);
                        break;
                }
            }
            return eDefs;
        }

        /// <inheritdoc />
        protected override IValueEncodingDefinition _createValueEncodingDefinition(IValueEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            IValueEncodingDefinition eDef = null;
            switch (context._categoryEncodingDefinition)
            {
                case null:
                    // Without a category, an x/y value encoding is tried first, and an aggregate
                    // with no fixed aggregate is the fallback.
                    eDef = _createXyValueEncodingDefinition(option, context._dataSchema);
                    switch (eDef)
                    {
                        case null:
                            break;
                        default:
                            return eDef;
                    }
                    eDef = _createAggregateValueEncodingDefinition(option, context._dataSchema, null, true);
                    switch (eDef)
                    {
                        case null:
                            break;
                        default:
                            return eDef;
                    }
                    break;
                default:
                    // With a category, values always use the Max aggregate and the x/y form is
                    // never tried.
                    eDef = _createAggregateValueEncodingDefinition(option, context._dataSchema, Aggregate.Max, false);
                    switch (eDef)
                    {
                        case null:
                            break;
                        default:
                            return eDef;
                    }
                    break;
            }
            // Reached only when every attempt on the chosen route returned null.
            return null;
        }

        /// <inheritdoc />
        protected override IEncodingLegendDefinition _createBackgroundColorEncodingDefinition(IBackgroundColorEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            // Returning null leaves text plots without a background color encoding.
            return null;
        }

        /// <inheritdoc />
        protected override IAggregateContentEncodingDefinition _createTextEncodingDefinition(IContentEncodingOption option, ICartesianEncodingsDefinitionContext context)
        {
            // Returning null leaves text plots without a text content encoding.
            return null;
        }
    }
}
