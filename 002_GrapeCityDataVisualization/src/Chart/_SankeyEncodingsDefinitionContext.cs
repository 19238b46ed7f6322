/*
 * Holds the sankey category encoding and the value encodings as settable entries on top of the
 * base encodings context, so the sankey encodings builder can fill them in and later read them
 * back.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyEncodingsDefinitionContext : _BaseEncodingsDefinitionContext, ISankeyEncodingsDefinitionContext
    {
        /// <summary>
        ///     Encoding definition about the category.
        /// </summary>
        private ISankeyCategoryEncodingDefinition _categoryEncodingDefinitionBackingField;

        public ISankeyCategoryEncodingDefinition _categoryEncodingDefinition
        {
            get => _categoryEncodingDefinitionBackingField;
            set => _categoryEncodingDefinitionBackingField = value;
        }

        /// <summary>
        ///     Encoding definitions about the values.
        /// </summary>
        private List<IAggregateValueEncodingDefinition> _valueEncodingDefinitionsBackingField;

        public List<IAggregateValueEncodingDefinition> _valueEncodingDefinitions
        {
            get => _valueEncodingDefinitionsBackingField;
            set => _valueEncodingDefinitionsBackingField = value;
        }

        /// <summary>
        /// The value list starts empty, so it is not null before the builder assigns it.
        /// </summary>
        public _SankeyEncodingsDefinitionContext(IPlotDefinition plotDefinition) : base(plotDefinition)
        {
            _valueEncodingDefinitions = new List<IAggregateValueEncodingDefinition>();
        }
    }
}
