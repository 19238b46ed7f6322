/*
 * Builds a sankey node's styles for the normal, hover, selected and unselected states, and exposes
 * a node color builder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyNodeStyleBuilder
    {
        ISankeyNodeColorBuilder _nodeColorBuilder { get; }

        IStyle _buildNodeStyle(ISankeyNodeView nodeView);

        IStyle _buildNodeHoverStyle(ISankeyNodeView nodeView);

        IStyle _buildNodeSelectedStyle(ISankeyNodeView nodeView);

        IStyle _buildNodeUnselectedStyle(ISankeyNodeView nodeView);
    }
}
