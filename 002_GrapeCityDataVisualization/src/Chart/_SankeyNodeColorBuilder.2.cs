/*
 * Gives a sankey node the colour its value maps to, falling back to the next palette colour. The
 * palette is the plot definition's node iterator, or else the plot area's iterator.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SankeyNodeColorBuilder : ISankeyNodeColorBuilder
	{
		public IColor _buildNodeColor(ISankeyNodeView nodeView)
		{
			var plotView = nodeView._getSankeyPlotView();
			// Each node resolved from the palette advances the shared iterator, so node colours
			// depend on the order of these calls.
			var color = plotView._getSankeyPlotDefinition()._nodeValueColorProvider._colorWithValue(nodeView._value);
			if (color == null)
			{
				color = _getColorFromPalette(plotView)._next();
			}
			return color;
		}

		private IColorIterator _getColorFromPalette(ISankeyPlotView plotView)
		{
			var colorIterator = plotView._getSankeyPlotDefinition()._getNodeColorIterator();
			if (colorIterator == null)
				colorIterator = plotView._getLayoutView()._getPlotAreaView()._colorIterator;
			return colorIterator;
		}
	}
}
