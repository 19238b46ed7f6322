namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents base encoding definition for legend.
    /// </summary>
    public abstract class _BaseLegendEncodingDefinition : ILegendEncodingDefinition
    {
        /// <summary>
        /// Encoding label.
        /// </summary>
        public string _label { get; private set; }

        /// <summary>
        /// Format string. Optional.
        /// </summary>
        public string _format { get; private set; }

        /// <summary>
        /// Sort definition.
        /// </summary>
        public ISortDefinition _sortDefinition { get; private set; }

        /// <summary>
        /// Creates new instance of the <see cref="_BaseLegendEncodingDefinition"/> class.
        /// </summary>
        /// <param name="label">Encoding label.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        /// <param name="format">Name format.</param>
        public _BaseLegendEncodingDefinition(string label, ISortDefinition sortDefinition, string format)
        {
            _label = label;
            _format = format;
            _sortDefinition = sortDefinition;
        }
    }
}
