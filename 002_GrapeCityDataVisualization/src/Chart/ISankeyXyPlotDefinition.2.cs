/*
 * Adds Cartesian sizing: the gap between nodes and the node width.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyXyPlotDefinition : ISankeyPlotDefinition
    {
        double _nodeGap { get; }
        double _nodeWidth { get; }
    }
}
