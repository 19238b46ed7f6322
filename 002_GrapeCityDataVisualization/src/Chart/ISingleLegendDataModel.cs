/*
 * Legend data model that exposes one legend definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISingleLegendDataModel:ILegendDataModel
    {
        ILegendDefinition _definition1111 { get; }
    }
}
