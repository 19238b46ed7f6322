/*
 * Creates a sankey node label view from the node, its text and a text option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyNodeLabelViewBuilder
    {
        ISankeyNodeLabelView _buildNodeLabelView(ISankeyNodeView nodeView, string text, IPlotConfigTextOption option);
    }
}
