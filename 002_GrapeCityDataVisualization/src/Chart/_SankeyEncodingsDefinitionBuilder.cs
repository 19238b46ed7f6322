/*
 * Builds sankey encodings definitions through a context object. _createEncodingsDefinitionContext
 * supplies the context, and _buildEncodingDefinitions fills its category and value entries before
 * calling the base implementation. _createEncodingsDefinition then copies every context entry into
 * a new sankey encodings definition. Color, shape, size, background color and lightness encodings
 * always resolve to null here. The category encoding reads a source and a target field name from
 * one comma-separated field string, and values are summed.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyEncodingsDefinitionBuilder : _BaseEncodingsDefinitionBuilder<ISankeyEncodingsDefinition, ISankeyEncodingsDefinitionContext>
    {
        protected override ISankeyEncodingsDefinitionContext _createEncodingsDefinitionContext(IPlotDefinition plotDefinition)
        {
            return new _SankeyEncodingsDefinitionContext(plotDefinition);
        }

        protected override ISankeyEncodingsDefinition _createEncodingsDefinition(ISankeyEncodingsDefinitionContext context)
        {
            // Entries are passed by position, so their order must match the
            // _SankeyEncodingsDefinition constructor parameters.
            return new _SankeyEncodingsDefinition(
                context._plotDefinition,
                context._categoryEncodingDefinition,
                context._valueEncodingDefinitions,
                context._colorEncodingDefinition,
                context._shapeEncodingDefinition,
                context._sizeEncodingDefinition,
                context._backgroundColorEncodingDefinition,
                context._lightnessEncodingDefinition,
                context._textEncodingDefinitions,
                context._tooltipEncodingDefinitions,
                context._extendEncodingDefinitions,
                context._filterEncodingDefinition
            );
        }

        protected override void _buildEncodingDefinitions(
            IPlotDefinition plotDefinition,
            IPlotEncodingsOption option,
            ISankeyEncodingsDefinitionContext context
        )
        {
            // A missing category option leaves the category null, while missing values give an
            // empty list, so the value list is never null after this step.
            context._categoryEncodingDefinition = option.category != null
                ? _createCategoryEncodingDefinition(option.category, context)
                : null;
            context._valueEncodingDefinitions = option.values != null
                ? _createValueEncodingDefinitions(plotDefinition, option.values, context)
                : new List<IAggregateValueEncodingDefinition>();
            // Category and values are already on the context when the base implementation runs.
            base._buildEncodingDefinitions(plotDefinition, option, context);
        }

        /// <summary>
        /// Null options, and options for which no definition can be built, are skipped, so the
        /// result can be shorter than the input or empty.
        /// </summary>
        protected List<IAggregateValueEncodingDefinition> _createValueEncodingDefinitions(
            IPlotDefinition plotDefinition,
            List<IValueEncodingOption> encodingOptions,
            ISankeyEncodingsDefinitionContext context
        )
        {
            List<IAggregateValueEncodingDefinition> encodingDefinitions =
                new List<IAggregateValueEncodingDefinition>();
            foreach (IValueEncodingOption encodingOption in encodingOptions)
            {
                if (encodingOption == null)
                {
                    continue;
                }

                IAggregateValueEncodingDefinition encodingDefinition = _createValueEncodingDefinition(
                    encodingOption,
                    context
                );
                if (encodingDefinition == null)
                {
                    continue;
                }

                encodingDefinitions.push(encodingDefinition);
            }

            return encodingDefinitions;
        }

        protected ISankeyCategoryEncodingDefinition _createCategoryEncodingDefinition(
            ICategoryEncodingOption option,
            ISankeyEncodingsDefinitionContext context
        )
        {
            return _createSankeyCategoryEncodingDefinition(option, context._dataSchema);
        }

        protected IAggregateValueEncodingDefinition _createValueEncodingDefinition(
            IValueEncodingOption option,
            ISankeyEncodingsDefinitionContext context
        )
        {
            // Every sankey value encoding uses Sum as its aggregate.
            return _createAggregateValueEncodingDefinition(option, context._dataSchema, Aggregate.Sum, false);
        }

        /// <summary>
        /// Sankey plots take no color encoding; the shape, size, background color and lightness
        /// overrides below also return null.
        /// </summary>
        protected override IEncodingLegendDefinition _createColorEncodingDefinition(IColorEncodingOption option,
            ISankeyEncodingsDefinitionContext context)
        {
            return null;
        }

        protected override IEncodingLegendDefinition _createShapeEncodingDefinition(IShapeEncodingOption option,
            ISankeyEncodingsDefinitionContext context)
        {
            return null;
        }

        protected override IEncodingLegendDefinition _createSizeEncodingDefinition(ISizeEncodingOption option,
            ISankeyEncodingsDefinitionContext context)
        {
            return null;
        }

        protected override IEncodingLegendDefinition _createBackgroundColorEncodingDefinition(
            IBackgroundColorEncodingOption option, ISankeyEncodingsDefinitionContext context)
        {
            return null;
        }

        protected override IEncodingLegendDefinition _createLightnessEncodingDefinition(ILightnessEncodingOption option,
            ISankeyEncodingsDefinitionContext context)
        {
            return null;
        }

        /// <summary>
        ///     Creates a Category encoding definition.
        /// </summary>
        /// <param name="option"></param>
        /// <param name="dataSchema"></param>
        protected ISankeyCategoryEncodingDefinition _createSankeyCategoryEncodingDefinition(
            ICategoryEncodingOption option,
            IDataSchema dataSchema)
        {
            // An empty or missing field string yields no category, even in strict mode, and no
            // filter is built.
            if (option.field == null || option.field.Length == 0)
            {
                return null;
            }

            // The field string is split on commas; for example, "from,to" gives the source field
            // "from" and the target field "to".
            List<string> fieldOptions = _EscapedCharacterStringUtility._split(option.field, ",");
            bool strictMode = _getOptionStrictMode(option);
            // The filter is built once and used by both branches; it stays null when there is no
            // filter option.
            IFilterDefinition filterDefinition = null;
            if (option.filter != null)
            {
                filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(option.filter,
                    dataSchema);
            }

            // Strict mode requires exactly two fields: "a,b" builds the definition, while "a" or
            // "a,b,c" throws OptionError with the field string. If two names are given but either
            // cannot be built against the schema, the result is null rather than an error.
            if (strictMode)
            {
                if (fieldOptions.Count == 2)
                {
                    IDataFieldDefinition sourceField = _EncodingUtility._buildDataFieldDefinition(fieldOptions[0], dataSchema, null);
                    IDataFieldDefinition targetField = _EncodingUtility._buildDataFieldDefinition(fieldOptions[1], dataSchema, null);
                    if (sourceField != null && targetField != null)
                    {
                        return new _SankeyCategoryEncodingDefinition(
                            sourceField, targetField, option.excludeNulls, filterDefinition);
                    }

                    return null;
                }

                throw new OptionError(ErrorCode.Chart_InvalidCategoryEncoding, option.field);
            }

            // Without strict mode, extra fields are ignored: "a,b,c" uses a and b, while a single
            // field such as "a" falls through to null.
            if (fieldOptions.Count > 1)
            {
                // Each entry is checked for null before it is resolved; if either field cannot be
                // built, no category is created.
                IDataFieldDefinition sourceField = fieldOptions[0] != null
                    ? _EncodingUtility._buildDataFieldDefinition(fieldOptions[0], dataSchema, null)
                    : null;
                IDataFieldDefinition targetField = fieldOptions[1] != null
                    ? _EncodingUtility._buildDataFieldDefinition(fieldOptions[1], dataSchema, null)
                    : null;
                if (sourceField != null && targetField != null)
                {
                    return new _SankeyCategoryEncodingDefinition(
                        sourceField, targetField, option.excludeNulls, filterDefinition);
                }
            }

            return null;
        }
    }
}
