/*
 * Creates the label view for a sankey node from its node view, the label text and a text option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyNodeLabelViewBuilder
    {
        ISankeyNodeLabelView _buildNodeLabelView(ISankeyNodeView nodeView, string text, IPlotConfigTextOption option);
    }
}
