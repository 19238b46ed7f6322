/*
 * Picks a Sankey node's color by trying the node value color provider first. When the provider
 * returns null, the next color comes from the node-specific iterator, or from the plot area's
 * iterator when none is defined.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyNodeColorBuilder :
        ISankeyNodeColorBuilder
    {
        public IColor _buildNodeColor(ISankeyNodeView nodeView)
        {
            var sankeyPlotView = nodeView._getSankeyPlotView();
            var colorProvider = sankeyPlotView._getSankeyPlotDefinition()._nodeValueColorProvider;
            // The node's _value goes to the provider as is, without the date or type conversion
            // applied to flow weights.
            var color= colorProvider._colorWithValue(nodeView._value);
            if (color == null)
            {
                var colorIterator = _getColorIterator(sankeyPlotView);
                color=colorIterator._next(true);
            }
            return color;
        }

        private IColorIterator _getColorIterator(ISankeyPlotView sankeyPlotView)
        {
            var colorIterator = sankeyPlotView._getSankeyPlotDefinition()._getNodeColorIterator();
            if (colorIterator == null)
            {
                colorIterator = sankeyPlotView._getLayoutView()._getPlotAreaView()._colorIterator;
            }
            return colorIterator;
        }
    }
}
