/*
 * Extends the Cartesian flow shape with a nullable drop-off width.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISankeyXyDropOffFlowGraphicsShape : ISankeyXyFlowGraphicsShape
    {
        double? _getDropOffWidth();
    }
}
