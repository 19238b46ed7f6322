/*
 * Builds the encodings of a hierarchical plot from plot options by filling hooks of the generic
 * builder. A hierarchical context collects the results: details and values are created first, then
 * the base builder handles the rest, and _createEncodingsDefinition copies every context field
 * into one hierarchical encodings definition. Only color yields a legend; shape, size, background
 * color and lightness always resolve to null. Color never resolves to null, because a missing or
 * unusable color option falls back to a legend with no fields.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalEncodingsDefinitionBuilder : _BaseEncodingsDefinitionBuilder<IHierarchicalEncodingsDefinition, IHierarchicalEncodingsDefinitionContext>
    {
        protected override void _buildEncodingDefinitions(IPlotDefinition plotDefinition, IPlotEncodingsOption option, IHierarchicalEncodingsDefinitionContext context)
        {
            // Each detail option is turned into a hierarchical field detail encoding that is read
            // against the context's data schema.
            context._detailEncodingDefinitions = _createEncodingDefinitions(option.details, context, (detailOption, detailContext) => _createDetailEncodingDefinition(detailOption, detailContext));
            // A missing values option gives an empty list, not null, which keeps the first-entry
            // getter of the definition from failing.
            context._valueEncodingDefinitions = option.values != null ? _createValueEncodingDefinitions(option.values, context) : new List<IAggregateValueEncodingDefinition>();
            // The base call runs last, after the context already holds details and values.
            base._buildEncodingDefinitions(plotDefinition, option, context);
        }
        protected override IHierarchicalEncodingsDefinitionContext _createEncodingsDefinitionContext(IPlotDefinition plotDefinition)
        {
            return new _HierarchicalEncodingsDefinitionContext(plotDefinition);
        }

        protected override IHierarchicalEncodingsDefinition _createEncodingsDefinition(IHierarchicalEncodingsDefinitionContext context)
        {
            return new _HierarchicalEncodingsDefinition(
                context._plotDefinition,
                context._detailEncodingDefinitions,
                context._valueEncodingDefinitions,
                context._colorEncodingDefinition,
                context._shapeEncodingDefinition,
                context._sizeEncodingDefinition,
                context._backgroundColorEncodingDefinition,
                context._lightnessEncodingDefinition,
                context._textEncodingDefinitions,
                context._tooltipEncodingDefinitions,
                context._extendEncodingDefinitions,
                context._filterEncodingDefinition);
        }

        /// <summary>
        /// At most one value encoding is produced: only the first option is read. For three value
        /// options the result holds one definition; when the list is empty, its first entry is
        /// null, or the built encoding is null, the result is empty.
        /// </summary>
        protected List<IAggregateValueEncodingDefinition> _createValueEncodingDefinitions(List<IValueEncodingOption> encodingOptions, IHierarchicalEncodingsDefinitionContext context)
        {
            var result = new List<IAggregateValueEncodingDefinition>();
            if (encodingOptions != null && encodingOptions.Count > 0 && encodingOptions.get(0) != null)
            {
                IAggregateValueEncodingDefinition valueEncoding = _createValueEncodingDefinition(encodingOptions.get(0), context);
                if (valueEncoding != null)
                {
                    result.push(
                        valueEncoding);
                }
            }
            return result;
        }
        protected IAggregateValueEncodingDefinition _createValueEncodingDefinition(IValueEncodingOption option, IHierarchicalEncodingsDefinitionContext context)
        {
            // Count is passed as the aggregate to use when the option names none, so a value field
            // without an aggregate counts its rows.
            return _createAggregateValueEncodingDefinition(option, context._dataSchema, Aggregate.Count, false);
        }

        protected IHierarchicalFieldsDetailEncodingDefinition _createDetailEncodingDefinition(IDetailEncodingOption option, IHierarchicalEncodingsDefinitionContext context)
        {
            return _createHierarchicalFieldDetailEncodingDefinition(option, context._dataSchema);
        }
        /// <summary>
        /// The fallback wraps a legend encoding whose field list is null, so a color legend exists
        /// even when no color option is given or none of its fields resolve.
        /// </summary>
        protected override IEncodingLegendDefinition _createColorEncodingDefinition(IColorEncodingOption option, IHierarchicalEncodingsDefinitionContext context)
        {
            if (option != null)
            {
                IHierarchicalFieldLegendEncodingDefinition encodingLegend = _createColorHierarchicalLegendEncodingDefinition(option, context._dataSchema);
                if (encodingLegend != null)
                {
                    return _createColorHierarchicalEncodingLegendDefinition(context._plotDefinition, encodingLegend);
                }
            }
            return new _HierarchicalFieldEncodingLegendDefinition(context._plotDefinition, LegendType.Color, new _HierarchicalFieldLegendEncodingDefinition(null));
        }
        /// <summary>
        /// Hierarchical plots use no shape, size, background color or lightness legend, so each of
        /// these four hooks returns null whatever the option says.
        /// </summary>
        protected override IEncodingLegendDefinition _createShapeEncodingDefinition(IShapeEncodingOption option, IHierarchicalEncodingsDefinitionContext context)
        {
            return null;
        }
        protected override IEncodingLegendDefinition _createSizeEncodingDefinition(ISizeEncodingOption option, IHierarchicalEncodingsDefinitionContext context)
        {
            return null;
        }
        protected override IEncodingLegendDefinition _createBackgroundColorEncodingDefinition(IBackgroundColorEncodingOption option, IHierarchicalEncodingsDefinitionContext context)
        {
            return null;
        }
        protected override IEncodingLegendDefinition _createLightnessEncodingDefinition(ILightnessEncodingOption option, IHierarchicalEncodingsDefinitionContext context)
        {
            return null;
        }
        protected IHierarchicalFieldLegendEncodingDefinition _createColorHierarchicalLegendEncodingDefinition(IColorEncodingOption option, IDataSchema dataSchema)
        {
            // The option's field and label are resolved against the schema; if nothing resolves,
            // the count is zero and null is returned so the caller takes the fallback.
            var fieldDefinitions = _EncodingUtility._buildHierarchicalDataFieldDefinitions(option.field, option.label, dataSchema, false);
            if (fieldDefinitions.Count > 0)
            {
                return new _HierarchicalFieldLegendEncodingDefinition(fieldDefinitions);
            }
            return null;
        }
        protected IHierarchicalFieldEncodingLegendDefinition _createColorHierarchicalEncodingLegendDefinition(IPlotDefinition plotDefinition, IHierarchicalFieldLegendEncodingDefinition encodingDefinition)
        {
            return new _HierarchicalFieldEncodingLegendDefinition(plotDefinition, LegendType.Color, encodingDefinition);
        }
    }
}
