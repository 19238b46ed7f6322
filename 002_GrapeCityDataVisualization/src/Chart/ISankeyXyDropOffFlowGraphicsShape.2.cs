/*
 * An XY flow shape that also reports a nullable drop-off width.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyXyDropOffFlowGraphicsShape : ISankeyXyFlowGraphicsShape
    {
        double? _getDropOffWidth();
    }
}
