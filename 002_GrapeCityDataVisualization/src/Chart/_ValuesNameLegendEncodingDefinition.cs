using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents encoding definition for legend that contains names of value encodings.
    /// </summary>
    public class _ValuesNameLegendEncodingDefinition : _BaseLegendEncodingDefinition,
        IValuesNameLegendEncodingDefinition
    {
        /// <summary>
        /// List of value encodings for legend that contains names of value encodings.
        /// </summary>
        public List<IValueEncodingDefinition> _valueEncodingDefinitions { get; private set; }

        /// <summary>
        /// Definitions of fileds with value content.
        /// </summary>
        public List<IDataFieldDefinition> _dataFieldDefinitions { get; private set; }

        /// <summary>
        /// Creates new instance of the <see cref="_ValuesNameLegendEncodingDefinition"/> class.
        /// </summary>
        /// <param name="valueEncodingDefinitions">List of value encodings.</param>
        /// <param name="dataFieldDefinitions">Definitions of value fileds.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        public _ValuesNameLegendEncodingDefinition(
            List<IValueEncodingDefinition> valueEncodingDefinitions,
            List<IDataFieldDefinition> dataFieldDefinitions,
            ISortDefinition sortDefinition): base("", sortDefinition, null)
        {
            _valueEncodingDefinitions = valueEncodingDefinitions;
            _dataFieldDefinitions = dataFieldDefinitions;
        }

        /// <summary>
        /// Gets encoding aggregate function.
        /// </summary>
        public Aggregate _getAggregate()
        {
            return Aggregate.None;
        }
    }
}
