/*
 * Legend encoding holding a list of value encodings and a list of data fields. It passes an empty
 * label and a null format to the legend base and keeps only the sort definition there.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ValuesNameLegendEncodingDefinition : _BaseLegendEncodingDefinition, IValuesNameLegendEncodingDefinition
    {
        public _ValuesNameLegendEncodingDefinition(
            List<IValueEncodingDefinition> valueEncodingDefinitions,
            List<IDataFieldDefinition> dataFieldDefinitions,
            ISortDefinition sortDefinition) 
            : base("", sortDefinition, null)
        {
            _valueEncodingDefinitions = valueEncodingDefinitions;
            _dataFieldDefinitions = dataFieldDefinitions;
        }

        public List<IValueEncodingDefinition> _valueEncodingDefinitions { get; private set; }
        public List<IDataFieldDefinition> _dataFieldDefinitions { get; private set; }

        /// <summary>
        /// Always returns Options.Aggregate.None, whatever aggregates the stored value encodings
        /// carry.
        /// </summary>
        public Options.Aggregate _getAggregate()
        {
            return Options.Aggregate.None;
        }
    }
}
