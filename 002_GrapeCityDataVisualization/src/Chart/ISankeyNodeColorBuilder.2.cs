/*
 * Builds the color for a sankey node view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyNodeColorBuilder
    {
        IColor _buildNodeColor(ISankeyNodeView nodeView);
    }
}
