/*
 * Computes the color for a given sankey node view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyNodeColorBuilder
    {
        IColor _buildNodeColor(ISankeyNodeView nodeView);
    }
}
