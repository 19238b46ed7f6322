/*
 * Legend encoding that exposes lists of value encoding definitions and data field definitions,
 * along with an aggregate.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IValuesNameLegendEncodingDefinition : ILegendEncodingDefinition
    {
        List<IValueEncodingDefinition> _valueEncodingDefinitions { get; }

        List<IDataFieldDefinition> _dataFieldDefinitions { get; }

        Aggregate _getAggregate();
    }
}
