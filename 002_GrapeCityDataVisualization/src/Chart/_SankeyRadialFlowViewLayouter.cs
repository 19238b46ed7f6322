/*
 * Places the two ends of one radial Sankey flow on the rim of its source and target nodes, giving
 * each end as a polar coordinate. Each node's flows are gathered into an ordered list by walking
 * the plot's nodes around the ring, and these lists are cached per instance. A flow's angular
 * width is its shown weight times one unit width, which is derived once from the sweep, the node
 * gap and the total node weight. An end sits at the centre of that flow's slot after the widths of
 * the flows ahead of it on the node.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialFlowViewLayouter : ISankeyRadialFlowViewLayouter
    {
        private ISankeyRadialNodeView _sourceNode;
        private ISankeyRadialNodeView _targetNode;
        /// <summary>
        /// Unit angular width per unit of weight, computed on first use and then reused for every
        /// later call on this instance.
        /// </summary>
        private double? _flowViewIconWidthInRadian;
        /// <summary>
        /// Ordered flow lists for the source and target nodes, built on first request and kept for
        /// the life of this layouter.
        /// </summary>
        private List<ISankeyRadialFlowView> _sourceNodeStartFlows;
        private List<ISankeyRadialFlowView> _targetNodeEndFlows;

        public _SankeyRadialFlowViewLayouter(ISankeyRadialNodeView sourceNode, ISankeyRadialNodeView targetNode)
        {
            _sourceNode = sourceNode;
            _targetNode = targetNode;
        }

        public IPolarCoordinateValue _getStartCoordinateValue(ISankeyRadialFlowView flowView)
        {
            return this._getCoordinateValue(flowView, flowView._source, this._getSourceNodeStartFlows());
        }

        public IPolarCoordinateValue _getEndCoordinateValue(ISankeyRadialFlowView flowView)
        {
            return this._getCoordinateValue(flowView, flowView._target, this._getTargetNodeEndFlows());
        }

        public double _getCurveWidthInRadian(ISankeyRadialFlowView flowView)
        {
            var layout = this._getSankeyRadialFlowIconLayout();
            // A flow whose source and target are the same node gets twice the width.
            if (flowView._source == flowView._target)
            {
                //自环
                return flowView._getShowWeight() * 2 * layout;
            }

            return flowView._getShowWeight() * layout;
        }

        /// <summary>
        /// Walks from the node's leading edge past the widths of the earlier flows in the list, so
        /// each flow gets its own band along the node's arc; returns null when the flow is not in
        /// the list.
        /// </summary>
        private IPolarCoordinateValue _getCoordinateValue(ISankeyRadialFlowView flowView, ISankeyRadialNodeView node, List<ISankeyRadialFlowView> flowViews)
        {
            var location = node._getLocation().clone();

            //边的相对旋转
            location._radian -= node._getWidthInRadian() / 2;

            // Sets the radius from the coordinate system radius minus the node height, which
            // overrides the radius in the cloned location.
            location._radius = node._sankeyPlotView()._getSankeyRadialCoordinateSystemView()._getRadius() - node._getHeightInRadius(); //node的半径
            var index = ArrayExtension.indexOf(flowViews, flowView);
            if (index < _Utility._ZERO_INDEX)
            {
                return null;
            }

            // Earlier flows add their full width and this flow adds half, which lands on its
            // centre: for widths 0.1, 0.2 and 0.3 at index 2, the offset is 0.1 + 0.2 + 0.15 =
            // 0.45 rad.
            for (int i = 0; i <= index; i++)
            {
                var v = ArrayExtension.get(flowViews, i);
                if (i == index)
                {
                    location._radian += _getCurveWidthInRadian(v) / 2;
                }
                else
                {
                    location._radian += _getCurveWidthInRadian(v);
                }
            }

            return location;
        }

        private List<ISankeyRadialFlowView> _getSourceNodeStartFlows()
        {
            if (_sourceNodeStartFlows == null)
            {
                _sourceNodeStartFlows = this._mapNodeFlowViews(_sourceNode);
            }

            return _sourceNodeStartFlows;
        }

        private List<ISankeyRadialFlowView> _getTargetNodeEndFlows()
        {
            if (_targetNodeEndFlows == null)
            {
                _targetNodeEndFlows = this._mapNodeFlowViews(_targetNode);
            }

            return _targetNodeEndFlows;
        }

        private List<ISankeyRadialFlowView> _mapNodeFlowViews(ISankeyRadialNodeView nodeView)
        {
            var nodeViews = nodeView._sankeyPlotView()._nodeViews;
            var index = ArrayExtension.indexOf(nodeViews, nodeView);
            var value = nodeView._value;

            //按照外环顺时针，外环逆时针，内环顺时针，内环逆时针顺序，找到此节点对应的outcome和income
            var result = new List<ISankeyRadialFlowView>();
            // Visits the node itself and the nodes before it in reverse, then wraps to the last
            // node and walks back to just after it; with four nodes and index 1 the order is 1, 0,
            // 3, 2.
            foreach (var node in
                ArrayExtension.concat(ArrayExtension.reverse(ArrayExtension.slice(nodeViews, _Utility._ZERO_INDEX, index + 1)), ArrayExtension.reverse(ArrayExtension.slice(nodeViews, index + 1))))
            {
                ArrayExtension.forEach(node._outcomes,
                    flowView =>
                    {
                        // Matches on the node _value rather than the node reference, and skips a
                        // flow that is already listed, such as a self-loop found both as outcome
                        // and income.
                        if (flowView._target._value == value && ArrayExtension.indexOf(result, flowView) < _Utility._ZERO_INDEX)
                        {
                            ArrayExtension.push(result, flowView);
                        }
                    });
                ArrayExtension.forEach(node._incomes,
                    flowView =>
                    {
                        if (flowView._source._value == value && ArrayExtension.indexOf(result, flowView) < _Utility._ZERO_INDEX)
                        {
                            ArrayExtension.push(result, flowView);
                        }
                    });
            }

            return result;
        }

        /// <summary>
        /// 用于标识每个flowView的弧的单位宽度。
        /// </summary>
        private double _getSankeyRadialFlowIconLayout()
        {
            // Width depends only on plot-wide settings, so the source node's plot is enough.
            if (!_flowViewIconWidthInRadian.HasValue)
            {
                var plot = _sourceNode._sankeyPlotView();
                var sweep = this._convert2Sweep(plot._getSankeyRadialPlotDefinition()._plotConfigOption.sweep);
                _flowViewIconWidthInRadian = this._calculateFlowViewIconWidthInRadian(plot, sweep);
            }

            return _flowViewIconWidthInRadian.Value;
        }

        private double _calculateFlowViewIconWidthInRadian(IRadialSankeyPlotView plot, double? sweep)
        {
            var nodeViews = plot._nodeViews;
            var gap = this._getNodeViewGapInRadian(plot);
            var totalWeight = ArrayExtension.reduce<double, ISankeyRadialNodeView>(nodeViews, (sum, node) => sum + node._weight(), 0);
            // With no weight there is nothing to divide, so every flow is zero wide.
            if (totalWeight == 0)
            {
                return 0;
            }

            double width;
            // A partial arc has open ends, so it has one gap fewer than nodes; e.g. sweep π, 3
            // nodes, gap 0.1, weight 10 gives (3.1416 − 0.2) / 10 ≈ 0.294 rad. A full circle needs
            // a gap after every node.
            if (sweep.HasValue && sweep.Value < _Utility._PI2)
            {
                width = (sweep.Value - (nodeViews.Count - 1) * gap) / totalWeight;
            }
            else
            {
                width = (_Utility._PI2 - nodeViews.Count * gap) / totalWeight;
            }

            // When the gaps use up the whole arc, the width is clamped to 0 instead of going
            // negative.
            if (width <= 0)
            {
                //极端情况下，此处计算出来的每条边的宽度可能为0或者为负数，在此处特殊处理。
                return 0;
            }

            return width;
        }

        private double _getNodeViewGapInRadian(IRadialSankeyPlotView plot)
        {
            return plot._getSankeyRadialPlotDefinition()._nodeGapInRadian;
        }

        /// <summary>
        /// Sweep is given in degrees; 360 or more is capped to a full circle, which sends it to the
        /// full-circle branch.
        /// </summary>
        private double _convert2Sweep(double sweep)
        {
            if (sweep >= 360)
            {
                return _Utility._PI2;
            }

            return _Utility._degreeToRadian(sweep);
        }

    }
}
