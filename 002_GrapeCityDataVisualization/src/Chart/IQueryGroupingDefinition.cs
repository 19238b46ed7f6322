using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart;

public partial interface IQueryGroupingDefinition
{
}
