/*
 * Places the nodes of a radial Sankey plot around an arc, then lays out its flows. The angular
 * room per unit of node weight comes from the configured sweep, the node gap and the summed node
 * weights. Each node then takes an arc width in proportion to its weight, in list order from the
 * start angle, with one gap between neighbours.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.TypeScript;
	using System.Collections.Generic;

	public class _SankeyRadialPlotViewLayouter
	{
		public static readonly _SankeyRadialPlotViewLayouter _defaultLayouter = new _SankeyRadialPlotViewLayouter();

		public void _layout(IRender render, IRectangle rectangle, IRenderContext context, ISankeyRadialPlotView plotView)
		{
			// Nothing is laid out when the coordinate system has no center. Nodes go first, so
			// each flow's source and target node views already hold their locations and widths
			// when the flow lays out.
			if (plotView._getSankeyRadialCoordinateSystemView()._getCenter()!=null)
			{
				this._layoutNodes(render, context, plotView);
				this._layoutFlows(render, rectangle, context, plotView);
			}
		}

		/// <summary>
		/// Returns radians per unit of weight, not a weight sum. A partial sweep reserves n-1 gaps,
		/// and a full circle reserves n gaps because the last node wraps round to the first. For
		/// example, 3 nodes of weights 1, 2 and 3 with a gap of 0.1 over a sweep of π give (π -
		/// 0.2) / 6 ≈ 0.49, and over a full circle (2π - 0.3) / 6 ≈ 1.0. The result goes negative
		/// when the gaps exceed the span.
		/// </summary>
		private double _totalWeightOf(List<ISankeyRadialNodeView> nodeViews, double nodeGap, double? sweep)
		{
			var totalWeight = nodeViews.reduce((a, b) => a + b._weight(), 0d);
			if (totalWeight == 0)
			{
				return 0;
			}

			if (sweep != null)
			{
				if (sweep < _Utility._PI2)
				{
					return (sweep.Value - ((nodeViews.Count - 1) * nodeGap)) / totalWeight;
				}
			}

			return (_Utility._PI2 - nodeViews.Count * nodeGap) / totalWeight;
		}

		private double _getNodeHeightInPercentageOfRadius(ISankeyRadialPlotDefinition plotDefinition)
		{
			return plotDefinition._nodeHeightInPercentageOfRadius;
		}

		private double _getNodeGapInRadian(ISankeyRadialPlotDefinition plotDefinition)
		{
			return plotDefinition._nodeGapInRadian;
		}

		private void _layoutNodes(IRender render, IRenderContext context, ISankeyRadialPlotView plotView) 
		{
			var radius = plotView._getSankeyRadialCoordinateSystemView()._getRadius();
			var plotDefinition = plotView._getSankeyRadialPlotDefinition();
			var nodeGap = this._getNodeGapInRadian(plotDefinition);
			var nodeHeight = radius * this._getNodeHeightInPercentageOfRadius(plotDefinition);
			var startAngle = _Utility._degreeToRadian(plotDefinition._plotConfigOption.startAngle);

			var sweepInRadian = this._getSweepInRadian(plotDefinition._plotConfigOption.sweep);
			var totalWeight = this._totalWeightOf(plotView._nodeViews, nodeGap, sweepInRadian);

			var nodeViews = plotView._nodeViews;

			// In that case every node gets zero width and the sweep is split evenly into gaps; for
			// example, a sweep of π over 4 nodes gives gaps of π/4.
			if (totalWeight < 0) //nodeGap is too large
			{
				totalWeight = 0;
				nodeGap = sweepInRadian / nodeViews.Count;
			}

			var currentLocation = new _PolarCoordinateValue(radius, startAngle);
			foreach (var nodeView in nodeViews) 
			{
				// Each node gets its own copy, because the running location keeps advancing and
				// the node's stored angle is shifted below.
				nodeView._setLocation(currentLocation.clone());
				nodeView._setHeightInRadius(nodeHeight);
				nodeView._setWidthInRadian(totalWeight * nodeView._weight());
				// Moves the stored angle to the middle of the node. From a start of 0, with 0.5
				// rad per weight and a gap of 0.1, a weight-1 node centres at 0.25 and the next
				// node starts at 0.6.
				nodeView._getLocation()._radian += nodeView._getWidthInRadian()/2;
				nodeView._layout(render, context);
				currentLocation._radian += (nodeView._getWidthInRadian() + nodeGap);
			}
		}

		/// <summary>
		/// Any sweep of 360 degrees or more becomes exactly 2π, so _totalWeightOf treats it as a
		/// full circle.
		/// </summary>
		private double _getSweepInRadian(double sweepInDegree)
		{
			if (sweepInDegree >= 360) {
				return _Utility._PI2;
			}

			return _Utility._degreeToRadian(sweepInDegree);
		}

		private void _layoutFlows(IRender render, IRectangle rectangle, IRenderContext context, ISankeyRadialPlotView plotView) 
		{
			foreach (var flowView in plotView._flowViews)
			{
				flowView._layout(render, context);
			}
		}
	}
}
