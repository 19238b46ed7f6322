/*
 * Lays out a Sankey plot by arranging nodes in columns and giving each flow a thickness and two
 * end points. Each node's column is its depth along incoming flows, except that nodes with no
 * outgoing flows go in the last column. One shared scale turns weights into pixels, chosen so the
 * tallest column fits the plot height. Nodes are placed column by column from left to right, and
 * each column is centered on the flows already arriving from earlier columns. After every node
 * rectangle is known, flow end points are placed again, ordered by the vertical position of the
 * node at the other end, and then each flow lays itself out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyXyPlotViewLayouter
    {
        public void _layout(IRender render, IRenderContext context, ISankeyXyPlotView plotView)
        {
            List<dr> groups = this.buildNodeGroups(plotView);
            IRectangle rectangle = plotView._rectangle();
            double nodeWidth = this.getNodeWidth(plotView._getSankeyXyPlotDefinition());
            double nodeGap = this.getNodeGap(plotView._getSankeyXyPlotDefinition());
            // The scale is computed before any flow thickness is set, because the thicknesses and
            // node heights below all use it.
            double weightRatio = this.calculateWeightRatio(groups, rectangle.height, nodeGap);
            // The space left after the node widths is split evenly between adjacent columns and
            // rounded down, for example (500 - 3 * 20) / 2 = 220 for width 500, three columns and
            // node width 20.
            double groupSpacing = GrapeCity.DataVisualization.TypeScript.Math.floor((rectangle.width - groups.Count * nodeWidth) / (groups.Count - 1));
            
            foreach (ISankeyXyFlowView flowView in plotView._flowViews)
            {
				flowView._setCurveWidth(flowView._getShowWeight() * weightRatio);
			}
            
            if (groups.Count > 0)
            {
                // Nodes must be laid out before flows, because flow placement reads the node
                // rectangles.
                this.layoutNodes(render, context, rectangle, groups, weightRatio, nodeGap, nodeWidth, groupSpacing);
                this.layoutFlows(render, context, plotView, weightRatio);
            }
		}
        
        private List<dr> buildNodeGroups(ISankeyXyPlotView plotView)
        {
            List<dr> groups = new List<dr>();
            
            foreach (ISankeyXyNodeView nodeView in plotView._nodeViews)
            {
                int groupIndex = this.getNodeGroup(nodeView);
                
                // Groups are matched on d against the computed index, so all nodes with the same
                // index share one group.
                dr group = _Utility._find<dr>(groups, item => item.d == groupIndex);
                
                if (group == null)
                {
					group = new dr(groupIndex);
					groups.push(group);
				}
                
                group.c.push(nodeView);
			}

			// This runs before sorting so that the group holding the nodes with no outgoing flows
			// sorts after every other group.
			this.moveLastGroupToEnd(groups);

			groups.sort((first, second) => first.d - second.d);

			return groups;
		}

		/// <summary>
		/// Recursively walks incoming flows back to nodes that have none. For A→B→C plus A→C, A
		/// gets 0, B gets 1, and C has no outgoing flows, so it gets -1.
		/// </summary>
		private int getNodeGroup(ISankeyXyNodeView nodeView)
		{
			if (nodeView._outcomes.Count == 0)
			{
				return -1;
			}
			else
			{
				int groupIndex = 0;

				foreach (ISankeyXyFlowView income in nodeView._incomes)
				{
					int sourceGroup = this.getNodeGroup(income._source);
					
					// This keeps one more than the deepest source, so a node always sits to the
					// right of every node feeding it.
					if (sourceGroup >= groupIndex)
					{
						groupIndex = sourceGroup + 1;
					}
				}

				return groupIndex;
			}
		}
		
        private void moveLastGroupToEnd(List<dr> groups)
        {
            dr lastGroup = _Utility._find<dr>(groups, item => item.d == -1);
            
            if (lastGroup != null)
            {
                // The group count minus one is one past the highest depth index, as long as depth
                // indices run from 0 with no gaps.
                lastGroup.d = groups.Count - 1;
			}
		}
		
        /// <summary>
        /// Picks the smallest pixels-per-weight value over all groups, so every column, gaps
        /// included, fits the height. For height 300, gap 10 and a three-node group where a() is
        /// 140, this gives (300 - 20) / 140 = 2. Groups where a() is zero are skipped, and if every
        /// group is skipped the result is 0.
        /// </summary>
        private double calculateWeightRatio(List<dr> groups, double height, double nodeGap)
        {
            double? ratio = null;
            
            foreach (dr group in groups)
            {
                double weight = group.a();
                
                if (weight == 0)
                {
					continue;
				}

				double groupRatio = (height - (group.c.Count - 1) * nodeGap) / weight;

				if (ratio == null || ratio > groupRatio)
				{
					ratio = groupRatio;
				}
			}

			if (ratio == null)
			{
				return 0;
			}

			return (double)ratio;
		}

		private void layoutNodes(IRender render, IRenderContext context, IRectangle rectangle, List<dr> groups, double weightRatio, double nodeGap, double nodeWidth, double groupSpacing)
		{
			double left = rectangle.left;

			foreach (dr group in groups)
			{
				double groupHeight = group.a() * weightRatio + (group.c.Count - 1) * nodeGap;
				// Columns are handled left to right, so flows into this group already have start
				// points from the earlier columns.
				double top = (double)this.getGroupCenterY(group, groupHeight, rectangle) - groupHeight / 2;
				
				foreach (ISankeyXyNodeView nodeView in group.c)
                {
					IRectangle nodeRectangle = DrawingFactory.buildRectangle(left, top, nodeWidth, nodeView._weight() * weightRatio);

					nodeView._layout(render, nodeRectangle, context);

					double incomeOffset = 0;
					
                    // Incoming flow ends are stacked down the left edge in list order. Each end
                    // point sits at the middle of its own band. layoutFlows replaces these points
                    // later, after sorting.
                    foreach (ISankeyXyFlowView income in nodeView._incomes)
                    {
						income._setEnd(DrawingFactory.buildPoint(nodeRectangle.left, nodeRectangle.top + incomeOffset + weightRatio * income._getShowWeight() / 2));
						incomeOffset += weightRatio * income._getShowWeight();
					}

					double outcomeOffset = 0;
					
                    foreach (ISankeyXyFlowView outcome in nodeView._outcomes)
                    {
						outcome._setStart(DrawingFactory.buildPoint(nodeRectangle.right, nodeRectangle.top + outcomeOffset + weightRatio * outcome._getShowWeight() / 2));
						outcomeOffset += weightRatio * outcome._getShowWeight();
					}

					// This reads the rectangle back from the node after its own layout, so the
					// next node in the column starts one gap below it.
					top += nodeView._getRectangle().height + nodeGap;
				}

				left += nodeWidth + groupSpacing;
			}
		}

		private void layoutFlows(IRender render, IRenderContext context, ISankeyXyPlotView plotView, double weightRatio)
		{
			// Copies of the node lists are sorted by rectangle top, so a node's position in these
			// lists follows its vertical order on screen.
			List<ISankeyXyNodeView> sourceNodeViews = plotView._getSourceNodeViews().slice().sort((first, second) => first._getRectangle().top - second._getRectangle().top);
			List<ISankeyXyNodeView> targetNodeViews = plotView._getTargetNodeViews().slice().sort((first, second) => first._getRectangle().top - second._getRectangle().top);

			foreach (ISankeyXyNodeView nodeView in plotView._nodeViews)
			{
				IRectangle nodeRectangle = nodeView._getRectangle();
				// Sorting the bands by where the other end sits keeps flows from crossing just
				// next to the node.
				List<ISankeyXyFlowView> incomes = this.sortFlows(nodeView._incomes, true, sourceNodeViews);
				double incomeOffset = 0;

				foreach (ISankeyXyFlowView income in incomes)
				{
					income._setEnd(DrawingFactory.buildPoint(nodeRectangle.left, nodeRectangle.top + incomeOffset + weightRatio * income._getShowWeight() / 2));
					incomeOffset += weightRatio * income._getShowWeight();
				}

				List<ISankeyXyFlowView> outcomes = this.sortFlows(nodeView._outcomes, false, targetNodeViews);
				double outcomeOffset = 0;

				foreach (ISankeyXyFlowView outcome in outcomes)
				{
					outcome._setStart(DrawingFactory.buildPoint(nodeRectangle.right, nodeRectangle.top + outcomeOffset + weightRatio * outcome._getShowWeight() / 2));
					outcomeOffset += weightRatio * outcome._getShowWeight();
				}
			}

			foreach (ISankeyXyFlowView flowView in plotView._flowViews)
			{
				flowView._layout(render, context);
			}
		}

		/// <summary>
		/// Finds the vertical span covered by all incoming flow bands at their start points and
		/// returns its middle. If that would push the column outside the rectangle, the center is
		/// moved just far enough to fit. For example, flows spanning 40 to 120 give 80, but with a
		/// column height of 200 and a rectangle top of 0 the result is 100. A group with no started
		/// incoming flows is centered in the rectangle.
		/// </summary>
		private double getGroupCenterY(dr group, double groupHeight, IRectangle rectangle)
		{
			double? bottom = null;
			double? top = null;

			foreach (ISankeyXyNodeView nodeView in group.c)
			{
				foreach (ISankeyXyFlowView income in nodeView._incomes)
				{
					IPoint start = income._getStart();
					double? curveWidth = income._getCurveWidth();

					if (start != null && curveWidth != null)
					{
						double startY = start.y;
						double? halfWidth = curveWidth.GetValueOrDefault() / 2;
						double? flowTop = halfWidth != null ? startY - halfWidth.GetValueOrDefault() : default(double?);
						double? flowBottom = flowTop != null && curveWidth != null ? flowTop.GetValueOrDefault() + curveWidth.GetValueOrDefault() : default(double?);

						if (top == null || flowTop < top)
						{
							top = flowTop;
						}

						if (bottom == null || flowBottom > bottom)
						{
							bottom = flowBottom;
						}
					}
				}
			}

			if (bottom == null || top == null)
			{
				return rectangle.center.y;
			}
			else
			{
				double center = ((double)top.Value + (double)bottom.Value) / 2;

				if (center - groupHeight / 2 < rectangle.top)
				{
					return rectangle.top + groupHeight / 2;
				}
				else if (center + groupHeight / 2 > rectangle.bottom)
				{
					return rectangle.bottom - groupHeight / 2;
				}

				return center;
			}
		}

		private double getNodeWidth(ISankeyXyPlotDefinition definition)
		{
			return definition._nodeWidth;
		}

		private double getNodeGap(ISankeyXyPlotDefinition definition)
		{
			return definition._nodeGap;
		}

		private List<ISankeyXyFlowView> sortFlows(List<ISankeyXyFlowView> flowViews, bool bySource, List<ISankeyXyNodeView> orderedNodeViews)
		{
			// Lists with fewer than two flows are returned as they are, not copied.
			if (flowViews.Count < 2)
			{
				return flowViews;
			}

			List<ISankeyXyFlowView> sorted = flowViews.slice();

			if (bySource)
			{
				sorted.sort((first, second) =>
				{
					return orderedNodeViews.indexOf(first._source) - orderedNodeViews.indexOf(second._source);
				});
			}
			else
			{
				sorted.sort((first, second) =>
				{
					// Flows with no target are placed after all flows that have one.
					if (first._target == null)
					{
						return 1;
					}
					else if (second._target == null)
					{
						return -1;
					}
					else
					{
						return orderedNodeViews.indexOf(first._target) - orderedNodeViews.indexOf(second._target);
					}
				});
			}
             
			return sorted;
		}
        

        public _SankeyXyPlotViewLayouter()
        {
        }

        /// <summary>
        /// The class has no instance fields, so this shared instance keeps no state between
        /// layouts.
        /// </summary>
        public static readonly _SankeyXyPlotViewLayouter _defaultLayouter = new _SankeyXyPlotViewLayouter();
    }
}
