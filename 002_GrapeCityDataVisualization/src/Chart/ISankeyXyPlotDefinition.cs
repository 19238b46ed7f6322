/*
 * Cartesian Sankey settings: node width and the gap between neighbouring nodes.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyXyPlotDefinition:ISankeyPlotDefinition
    {
        double _nodeGap { get; }
        double _nodeWidth { get; }
    }
}
