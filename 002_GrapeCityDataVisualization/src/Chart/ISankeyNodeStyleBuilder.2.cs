/*
 * Builds a sankey node's normal, hover, selected and unselected styles, and exposes the node color
 * builder it holds.
 */
using GrapeCity.DataVisualization.Options;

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
