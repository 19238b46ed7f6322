/*
 * Legend definition for an aggregate field that also exposes a bin field definition.
 */
namespace GrapeCity.DataVisualization.Chart;


public interface IAggregateBinFieldRangeLegendDefinition : IAggregateFieldLegendDefinition
{
    IBinDataFieldDefinition _getBinFieldDefinition();

}
