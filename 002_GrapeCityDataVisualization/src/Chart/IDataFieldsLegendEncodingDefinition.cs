/*
 * Legend encoding definition backed by several data field definitions and a single aggregate.
 */
namespace GrapeCity.DataVisualization.Chart;

using System.Collections.Generic;

public interface IDataFieldsLegendEncodingDefinition : IEncodingLegendDefinition
{
    List<IDataFieldDefinition> _getDataFieldDefinitions();

    Options.Aggregate _getAggregate();
}
