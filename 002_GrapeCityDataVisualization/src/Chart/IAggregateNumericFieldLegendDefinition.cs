/*
 * Legend definition for an aggregate field that also exposes a numeric field definition.
 */
namespace GrapeCity.DataVisualization.Chart;


public interface IAggregateNumericFieldLegendDefinition : IAggregateFieldLegendDefinition
{
    INumberDataFieldDefinition _getNumericFieldDefinition();

}
