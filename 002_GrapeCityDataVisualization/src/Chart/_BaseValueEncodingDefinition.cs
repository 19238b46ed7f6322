namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents base encoding definition for measure values.
    /// </summary>
    public abstract class _BaseValueEncodingDefinition : IValueEncodingDefinition
    {
        /// <summary>
        /// Should exclude nulls.
        /// </summary>
        public bool _excludeNulls { get; private set; }

        /// <summary>
        /// Filter definition.
        /// </summary>
        public IFilterDefinition _filterDefinition { get; private set; }

        /// <summary>
        /// Sort definition.
        /// </summary>
        public ISortDefinition _sortDefinition { get; private set; }

        /// <summary>
        /// Gets value encoding identifier.
        /// </summary>
        public abstract string _getIdentifier();

        /// <summary>
        /// Gets value encoding label.
        /// </summary>
        public abstract string _getLabel();

        /// <summary>
        /// Creates new instance of the <see cref="_BaseValueEncodingDefinition"/> class.
        /// </summary>
        /// <param name="excludeNulls">Should exclude nulls.</param>
        /// <param name="filterDefinition">Filter definition.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        public _BaseValueEncodingDefinition(
            bool excludeNulls,
            IFilterDefinition filterDefinition,
            ISortDefinition sortDefinition)
        {
            _excludeNulls = excludeNulls;
            _filterDefinition = filterDefinition;
            _sortDefinition = sortDefinition;
        }
    }
}
