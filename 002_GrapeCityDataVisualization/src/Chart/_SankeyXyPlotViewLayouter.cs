/*
 * Lays out a Sankey plot as left-to-right columns of nodes joined by flow bands. Nodes are grouped
 * into columns by their depth in the flow graph, and nodes with no outgoing flows go to the last
 * column. One scale from weight to pixels is chosen so the heaviest column fits the plot height.
 * Columns are then placed in order: each node gets a rectangle, and each flow gets endpoints
 * stacked on the node edges. Each column is centered on the bands arriving from earlier columns,
 * so curve widths must be set before nodes are placed. Finally, flow endpoints are restacked in
 * the vertical order of the nodes they connect, and every flow lays itself out.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyXyPlotViewLayouter
    {
        /// <summary>
        /// Shared instance; the class holds no fields, so every call works only on its arguments.
        /// </summary>
        public static readonly _SankeyXyPlotViewLayouter _defaultLayouter = new _SankeyXyPlotViewLayouter();

        public void _layout(IRender render, IRenderContext context, ISankeyXyPlotView plotView)
        {
            var rect = plotView._rectangle();
            var nodeWidth = _getNodesWidth(plotView._getSankeyXyPlotDefinition());
            var nodeGap = _getNodeGap(plotView._getSankeyXyPlotDefinition());
            var nodeRows = _groupByNodeRow(plotView);
            // Horizontal space between adjacent columns, floored; e.g. width 500 with 3 columns of
            // width 20 gives (500 - 60) / 2 = 220.
            var gapSpare = GrapeCity.DataVisualization.TypeScript.Math.floor(
                (rect.width - nodeRows.Count * nodeWidth) / (nodeRows.Count - 1));
            double scaleWeight = _getScaleWeight(nodeRows, rect.height, nodeGap);
            // Curve widths are set here, before node placement, because the column centering reads
            // them.
            foreach (var flowView in plotView._flowViews)
            {
                flowView._setCurveWidth(flowView._getShowWeight() * scaleWeight);
            }

            if (nodeRows.Count > 0)
            {
                // Called only when there is at least one column.
                _layout(render, context, rect, nodeRows, scaleWeight, nodeGap, nodeWidth, gapSpare);
            }

            // Runs after node rectangles exist, since flow endpoints and sorting read them.
            _LayoutFlows(render, context, plotView, scaleWeight);
        }

        private List<_NodesByRow> _groupByNodeRow(ISankeyXyPlotView plotView)
        {
            var nodeRows = new List<_NodesByRow>();
            foreach (var nodeView in plotView._nodeViews)
            {
                int targetRow = _getActuallyRowIndex(nodeView);
                // Reuses the group for this row number so every node with that depth ends up in
                // one list.
                var targetNodeRow = _Utility._find<_NodesByRow>(nodeRows, n => n._row == targetRow);
                if (targetNodeRow == null)
                {
                    targetNodeRow = new _NodesByRow(targetRow);
                    nodeRows.push(targetNodeRow);
                }

                targetNodeRow._nodes.push(nodeView);
            }

            // Done before sorting, so the group numbered -1 is sorted by its new number rather
            // than placed first.
            _adjustLastRowNodeWithoutFlowToMostDownRow(nodeRows);
            // Ascending row number, which is the left-to-right column order used by the private
            // _layout.
            nodeRows.sort((a, b) => a._row - b._row);
            return nodeRows;
        }

        /// <summary>
        /// 获取分组实际的行号
        /// 取所有节点作为目标节点时其源节点行号最大的节点的行号 +1 
        /// </summary>
        private int _getActuallyRowIndex(ISankeyXyNodeView node)
        {
            // Nodes with no outgoing flows are marked -1 and later moved to the last column.
            if (node._outcomes.Count == 0) return -1;
            var rowIndex = 0;
            // The row is one more than the largest source row, found recursively; e.g. A->B->C
            // gives A 0 and B 1, and C, having no outcomes, gets -1.
            foreach (var flow in node._incomes)
            {
                var targetRow = _getActuallyRowIndex(flow._source);
                if (targetRow < rowIndex) continue;
                rowIndex = targetRow + 1;
            }

            return rowIndex;
        }

        private void _adjustLastRowNodeWithoutFlowToMostDownRow(List<_NodesByRow> rows)
        {
            var lastRow = _Utility._find(rows, r => r._row == -1);
            if (lastRow == null) return;
            // Rows found by depth are numbered 0..m without gaps (each row k has a source in row
            // k-1), so rows.Count - 1 is m + 1, one past the deepest.
            lastRow._row = rows.Count - 1;
        }

        private double _getScaleWeight(List<_NodesByRow> nodeRows, double showHeight, double nodeGap)
        {
            double? targetWeight = null;
            foreach (var node in nodeRows)
            {
                var weight = node._getWeightSum();
                // Pixels per unit of weight that fit this column with its gaps; e.g. height 400, 3
                // nodes, gap 10, weight 190 gives (400 - 20) / 190 = 2.
                double scaleWeight = (showHeight - (node._nodes.Count - 1) * nodeGap) / weight;
                // Zero-weight columns are skipped after the division, so they never set the scale.
                if (weight == 0) continue;
                // Keeps the smallest scale, so the heaviest column fills the height and the others
                // fit inside it; if no column qualifies, the result is 0.
                if (targetWeight != null && targetWeight < scaleWeight) continue;
                targetWeight = scaleWeight;
            }

            if (targetWeight == null) return 0;
            return (double)targetWeight;
        }

        private void _layout(IRender render, IRenderContext context, IRectangle rect, List<_NodesByRow> nodeRows,
            double scaleWeight, double nodeGap, double edgeGap, double gapSpare)
        {
            var offsetX = rect.left;
            foreach (var row in nodeRows)
            {
                // Total stacked height of the column: scaled node heights plus the gaps between
                // nodes.
                var height = row._getWeightSum() * scaleWeight + (row._nodes.Count - 1) * nodeGap;
                // The row helper returns a vertical center; subtracting half the height gives the
                // top of the first node.
                var offsetY = _getOffsetYByRow(row, height, rect) - height / 2;
                foreach (var node in row._nodes)
                {
                    // edgeGap carries the node width here; the node height is its weight times the
                    // scale.
                    node._layout(render, DrawingFactory.buildRectangle(offsetX, offsetY, edgeGap, node._weight() * scaleWeight), context);
                    var startOffsetY = 0d;
                    foreach (var flow in node._incomes)
                    {
                        // Incoming flows are stacked down the left edge, each ending at the middle
                        // of its band.
                        flow._setEnd(DrawingFactory.buildPoint(
                            node._getRectangle().left,
                            node._getRectangle().top + startOffsetY + (scaleWeight * flow._getShowWeight())/2
                        ));
                        startOffsetY += scaleWeight * flow._getShowWeight();
                    }

                    var endStartOffsetY = 0d;
                    foreach (var flow in node._outcomes)
                    {
                        // Outgoing flows are stacked down the right edge in the same way; their
                        // starts are what later columns center on.
                        flow._setStart(DrawingFactory.buildPoint(
                            node._getRectangle().right,
                            node._getRectangle().top + endStartOffsetY + (scaleWeight * flow._getShowWeight())/2
                        ));
                        endStartOffsetY += scaleWeight * flow._getShowWeight();
                    }

                    // 每个节点内部空隙
                    offsetY += node._getRectangle().height + nodeGap;
                }

                // Steps to the next column's left edge.
                offsetX += edgeGap + gapSpare;
            }
        }

        private double _getOffsetYByRow(_NodesByRow row, double height, IRectangle rect)
        {
            // Tracks the vertical span covered by bands of incoming flows whose starts were
            // already set by earlier columns.
            double? flowJoinStart = null;
            double? flowJoinEnd = null;
            foreach (var node in row._nodes)
            {
                foreach (var flow in node._incomes)
                {
                    var start = flow._getStart();
                    var curveWidth = flow._getCurveWidth();
                    if (start == null) continue;
                    if (curveWidth == null) continue;
                    // A band runs from start.y - curveWidth/2 to start.y + curveWidth/2.
                    var center = start.y;
                    var step = curveWidth / 2;
                    var startEnd = center - step;
                    var end = startEnd + curveWidth;
                    if (flowJoinStart == null || flowJoinStart > startEnd)
                    {
                        flowJoinStart = startEnd;
                    }

                    if (flowJoinEnd == null || flowJoinEnd < end)
                    {
                        flowJoinEnd = end;
                    }
                }
            }

            // Columns with no known incoming bands are centered in the plot.
            if (flowJoinStart == null || flowJoinEnd == null) return rect.center.y;
            var center1 = ((double)flowJoinStart + (double)flowJoinEnd) / 2;
            // The span midpoint is clamped so the column stays inside the plot; e.g. bands 100–140
            // and 160–200 give 150, and a height of 80 places the top at 110.
            if (center1 - height/2 < rect.top) return rect.top + height/2;
            if (center1 + height/2 > rect.bottom) return rect.bottom - height/2;
            return center1;

        }

        private double _getNodesWidth(ISankeyXyPlotDefinition plotDefinition)
        {
            return plotDefinition._nodeWidth;
        }

        private double _getNodeGap(ISankeyXyPlotDefinition plotDefinition)
        {
            return plotDefinition._nodeGap;
        }

        private List<ISankeyXyFlowView> _sortByNode(List<ISankeyXyFlowView> flows, bool isTargetNode, List<ISankeyXyNodeView> nodes)
        {
            // Lists with fewer than two flows are returned as they are.
            if (flows.Count < 2) return flows;
            var result = flows.slice();
            if (isTargetNode)
            {
                // Incoming flows follow their source nodes' order in the given list.
                result.sort((a, b) => nodes.indexOf(a._source)-nodes.indexOf(b._source));
            }
            else
            {
                result.sort((a, b) =>
                {
                    // Outgoing flows with no target sort after those that have one.
                    if (a._target == null) return 1;
                    if (b._target == null) return -1;
                    return nodes.indexOf(a._target)-nodes.indexOf(b._target);
                });
            }
            return result;
        }

        private void _LayoutFlows(IRender render, IRenderContext context, ISankeyXyPlotView plotView,
            double scaleWeight)
        {
            // Source and target nodes are ordered top to bottom, so the band order along an edge
            // matches the order of the nodes at the other end.
            var sourceNodes = plotView._getSourceNodeViews().slice()
                .sort((a, b) => a._getRectangle().top - b._getRectangle().top);
            var targetNodes = plotView._getTargetNodeViews().slice()
                .sort((a, b) => a._getRectangle().top -b._getRectangle().top);
            // Recomputes every endpoint set by the private _layout, now in the sorted order, from
            // the final node rectangles.
            foreach (var node in plotView._nodeViews)
            {
                var rect = node._getRectangle();
                var incomes = _sortByNode(node._incomes, true, sourceNodes);
                var incomeStartOffsetY = 0d;
                foreach (var flow in incomes)
                {
                    flow._setEnd(DrawingFactory.buildPoint(rect.left, rect.top + incomeStartOffsetY + (scaleWeight * flow._getShowWeight()) / 2));
                    incomeStartOffsetY += scaleWeight * flow._getShowWeight();
                }

                var outcomes = _sortByNode(node._outcomes, false, targetNodes);
                var outcomeStartOffsetY = 0d;
                foreach (var flow in outcomes)
                {
                    flow._setStart(DrawingFactory.buildPoint(rect.right, rect.top + outcomeStartOffsetY + (scaleWeight * flow._getShowWeight()) / 2));
                    outcomeStartOffsetY += scaleWeight * flow._getShowWeight();
                }
            }


            foreach (var flowView in plotView._flowViews)
            {
                // Each flow draws itself from its final start, end and curve width.
                flowView._layout(render, context);
            }
        }
    }
}
