/*
 * Builds Xy Sankey node labels: a node view that is an ISankeyXyNodeView gets a
 * _SankeyXyNodeLabelView with the given text and option, and any other node view gets null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _SankeyXyNodeLabelViewBuilder : ISankeyNodeLabelViewBuilder
    {
        public _SankeyXyNodeLabelViewBuilder()
        {

        }

        public ISankeyNodeLabelView _buildNodeLabelView(ISankeyNodeView nodeView, string text, IPlotConfigTextOption textOption)
        {
            if (nodeView is ISankeyXyNodeView)
            {
                return new _SankeyXyNodeLabelView(nodeView as ISankeyXyNodeView, text, textOption);
            }
            return null;
        }
    }
}
