/*
 * Builds radial Sankey node labels: a node view that is an ISankeyRadialNodeView gets a
 * _SankeyRadialNodeLabelView with the given text and option, and any other node view gets null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _SankeyRadialNodeLabelViewBuilder : ISankeyNodeLabelViewBuilder
    {
        public _SankeyRadialNodeLabelViewBuilder()
        {

        }

        public ISankeyNodeLabelView _buildNodeLabelView(ISankeyNodeView nodeView, string text, IPlotConfigTextOption textOption)
        {
            if (nodeView is ISankeyRadialNodeView)
            {
                return new _SankeyRadialNodeLabelView(nodeView as ISankeyRadialNodeView, text, textOption);
            }
            return null;
        }
    }
}
