/*
 * Point model for a sankey flow with a nullable numeric value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyFlowModel :
        IPointModel
    {
        double? value { get; }
    }
}
