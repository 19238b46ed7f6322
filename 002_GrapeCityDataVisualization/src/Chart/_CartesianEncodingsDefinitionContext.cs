/*
 * Holds the intermediate encoding definitions shared between the steps of the cartesian builder
 * until the final definition is created. The builder sets the category first, then the details and
 * values. Later steps, such as value and color creation, read these back.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// The shared base properties, such as the plot definition, data schema and legend slots, come
    /// from _BaseEncodingsDefinitionContext.
    /// </summary>
    public class _CartesianEncodingsDefinitionContext : _BaseEncodingsDefinitionContext, ICartesianEncodingsDefinitionContext
    {
        public _CartesianEncodingsDefinitionContext(IPlotDefinition plotDefinition)
            : base(plotDefinition)
        {
            // The two lists start empty rather than null, so readers see empty collections until
            // the builder replaces them. The category is not initialized and stays null until set.
            _detailEncodingDefinitions = new System.Collections.Generic.List<ISingleFieldDetailEncodingDefinition>();
            _valueEncodingDefinitions = new System.Collections.Generic.List<IValueEncodingDefinition>();
        }

        private ICartesianHierarchicalCategoryEncodingDefinition _CategoryEncodingDefinition;
        /// <summary>
        /// A null value here is what the builder and the definition treat as "no category", which
        /// selects the XY value path.
        /// </summary>
        public ICartesianHierarchicalCategoryEncodingDefinition _categoryEncodingDefinition
        {
            get
            {
                return _CategoryEncodingDefinition;
            }
            set
            {
                _CategoryEncodingDefinition = value;
            }
        }

        private System.Collections.Generic.List<IValueEncodingDefinition> _ValueEncodingDefinitions;
        public System.Collections.Generic.List<IValueEncodingDefinition> _valueEncodingDefinitions
        {
            get
            {
                return _ValueEncodingDefinitions;
            }
            set
            {
                _ValueEncodingDefinitions = value;
            }
        }

        private System.Collections.Generic.List<ISingleFieldDetailEncodingDefinition> _DetailEncodingDefinitions;
        public System.Collections.Generic.List<ISingleFieldDetailEncodingDefinition> _detailEncodingDefinitions
        {
            get
            {
                return _DetailEncodingDefinitions;
            }
            set
            {
                _DetailEncodingDefinitions = value;
            }
        }
    }
}
