/*
 * Point model for a sankey flow that exposes an optional numeric value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyFlowModel : IPointModel
    {
        double? value { get; }
    }
}
