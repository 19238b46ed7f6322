namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents encoding definition for aggregated content with an alias.
    /// </summary>
    public class _AggregateContentEncodingDefinition : _AggregateFieldEncodingDefinition, IAggregateContentEncodingDefinition
    {
        private readonly string _alias;

        /// <summary>
        /// Creates new instance of the <see cref="_AggregateContentEncodingDefinition"/> class.
        /// </summary>
        /// <param name="dataFieldDefinition">Definition of field with aggregated content.</param>
        /// <param name="aggregate">Aggregate function.</param>
        /// <param name="alias">Content alias.</param>
        public _AggregateContentEncodingDefinition(
            IDataFieldDefinition dataFieldDefinition,
            Options.Aggregate aggregate,
            string alias) : base(dataFieldDefinition, aggregate)
        {
            _alias = alias;
        }

        /// <summary>
        /// Gets content alias.
        /// </summary>
        public string _getAlias()
        {
            return _alias;
        }
    }
}
