/*
 * Builds a sankey node's label text from its view and a text option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyNodeLabelTextBuilder
    {
        string _buildNodeLabelText(ISankeyNodeView nodeView, IPlotConfigTextOption textOption);
    }
}
