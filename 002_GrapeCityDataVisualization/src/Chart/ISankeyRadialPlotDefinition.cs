/*
 * Radial Sankey settings: node height relative to the radius, and the angular gap between nodes.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyRadialPlotDefinition : ISankeyPlotDefinition
    {
        double _nodeHeightInPercentageOfRadius { get; }
        double _nodeGapInRadian { get; }
    }
}
