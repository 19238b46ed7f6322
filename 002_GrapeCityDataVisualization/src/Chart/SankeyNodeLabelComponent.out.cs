// Copies kept out of the build, moved unchanged from SankeyNodeLabelComponent.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Builds a label view only when the parent is a radial node view and returns null for any
    /// other node view.
    /// </summary>
    internal class _SankeyRadialNodeLabelViewBuilder : ISankeyNodeLabelViewBuilder
    {
        public ISankeyNodeLabelView _buildNodeLabelView(ISankeyNodeView parentView, string value, IPlotConfigTextOption option)
        {
            if (parentView is ISankeyRadialNodeView)
            {
                return new _SankeyRadialNodeLabelView(parentView as ISankeyRadialNodeView, value, option);
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Same pattern as the radial builder, but accepts only xy node views and returns null for the
    /// rest.
    /// </summary>
    internal class _SankeyXyNodeLabelViewBuilder : ISankeyNodeLabelViewBuilder
    {
        public ISankeyNodeLabelView _buildNodeLabelView(ISankeyNodeView parentView, string value, IPlotConfigTextOption option)
        {
            if (parentView is ISankeyXyNodeView)
            {
                return new _SankeyXyNodeLabelView(parentView as ISankeyXyNodeView, value, option);
            }
            return null;
        }
    }
}
