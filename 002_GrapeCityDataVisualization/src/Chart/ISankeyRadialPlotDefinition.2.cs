/*
 * Adds radial sizing: node height as a percentage of the radius and the gap between nodes in
 * radians.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyRadialPlotDefinition : ISankeyPlotDefinition
    {
        double _nodeHeightInPercentageOfRadius { get; }
        double _nodeGapInRadian { get; }
    }
}
