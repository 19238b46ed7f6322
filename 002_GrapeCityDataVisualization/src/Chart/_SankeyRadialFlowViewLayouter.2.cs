/*
 * Lays out the two ends of a radial Sankey flow, turning flow weights into angular widths and
 * stacking each flow's endpoint within its source and target nodes. The start and end methods both
 * use one endpoint routine, fed with the source or target node and that node's ordered flow list.
 * Width depends on a radians-per-weight factor computed from the plot's sweep, node gaps and total
 * node weight. The factor and both flow lists are built on first use and then reused.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialFlowViewLayouter : ISankeyRadialFlowViewLayouter
    {
        private ISankeyRadialNodeView _sourceNode;
        private ISankeyRadialNodeView _targetNode;
        /// <summary>
        /// Cached radians per unit of weight; it is read from the source node's plot only and
        /// reused for every later call.
        /// </summary>
        private double? _sweepInRadian;
        /// <summary>
        /// Built once per layouter, so later changes to the plot's flows are not picked up.
        /// </summary>
        private List<ISankeyRadialFlowView> _sourceFlowViews;
        private List<ISankeyRadialFlowView> _targetFlowViews;

        public _SankeyRadialFlowViewLayouter(
            ISankeyRadialNodeView sourceNode,
            ISankeyRadialNodeView targetNode
            )
        {
            _sourceNode = sourceNode;
            _targetNode = targetNode;
        }

        public IPolarCoordinateValue _getStartCoordinateValue(ISankeyRadialFlowView flowView)
        {
            return _getEndpointCoordinateValue(
                    flowView,
                    flowView._source,
                    _getSourceFlowViews());
        }

        public IPolarCoordinateValue _getEndCoordinateValue(ISankeyRadialFlowView flowView)
        {
            return _getEndpointCoordinateValue(
                    flowView,
                    flowView._target,
                    _getTargetFlowViews());
        }

        /// <summary>
        /// A flow whose source and target are the same node takes twice its weighted width.
        /// </summary>
        public double _getCurveWidthInRadian(ISankeyRadialFlowView flowView)
        {
            var radianGap = _getSweepInRadian();
            return flowView._source == flowView._target ?
                flowView._getShowWeight() * 2 * radianGap :
                flowView._getShowWeight() * radianGap;
        }

        /// <summary>
        /// Returns the flow's center point on the node's inner edge: the radian starts at the
        /// node's left edge, adds the full width of every earlier flow in the list and half of this
        /// flow's own width.
        /// </summary>
        private IPolarCoordinateValue _getEndpointCoordinateValue(ISankeyRadialFlowView flowView, ISankeyRadialNodeView nodeView, List<ISankeyRadialFlowView> flowViews)
        {
            var coordinateValue = nodeView._getLocation().clone();
            var index = flowViews.IndexOf(flowView);
            // A flow missing from the node's list has no endpoint and yields null.
            if (index < 0) { return null; }
            coordinateValue._radius = nodeView._sankeyPlotView()._getSankeyRadialCoordinateSystemView()._getRadius() - nodeView._getHeightInRadius();

            //起始角度左上角
            coordinateValue._radian -= nodeView._getWidthInRadian() / 2;

            // Example: widths 0.2, 0.4, 0.1 and index 2 give left edge + 0.2 + 0.4 + 0.05.
            for (int i = 0; i <= index; i += 1)
            {
                if (i == index)
                {
                    coordinateValue._radian += _getCurveWidthInRadian(flowViews.get(i)) / 2;
                }
                else
                {
                    coordinateValue._radian += _getCurveWidthInRadian(flowViews.get(i));
                }

            }

            return coordinateValue;
        }

        private List<ISankeyRadialFlowView> _getSourceFlowViews()
        {
            if (_sourceFlowViews == null)
            {
                _sourceFlowViews = _getFlowViews(_sourceNode);
            }
            return _sourceFlowViews;
        }

        private List<ISankeyRadialFlowView> _getTargetFlowViews()
        {
            if (_targetFlowViews == null)
            {
                _targetFlowViews = _getFlowViews(_targetNode);
            }
            return _targetFlowViews;
        }

        /// <summary>
        /// Collects, without duplicates, every flow that touches this node by value, visiting nodes
        /// from this one backwards to the first, then from the last back to the one after it.
        /// </summary>
        private List<ISankeyRadialFlowView> _getFlowViews(ISankeyRadialNodeView nodeView)
        {
            List<ISankeyRadialNodeView> nodes = nodeView._sankeyPlotView()._nodeViews;
            var _value = nodeView._value;
            var outFlowViews = new List<ISankeyRadialFlowView>();
            int indexNode = nodes.IndexOf(nodeView);

            void process(ISankeyRadialFlowView fv)
            {
                if (fv._target._value == _value && outFlowViews.IndexOf(fv) < 0)
                {
                    outFlowViews.push(fv);
                }
            }

            void process1(ISankeyRadialFlowView fv)
            {
                if (fv._source._value == _value && outFlowViews.IndexOf(fv) < 0)
                {
                    outFlowViews.push(fv);
                }
            }


            // Example: nodes A, B, C, D and node B visit B, A, D, C.
            foreach (var node in nodes.slice(0, indexNode + 1).reverse().concat(nodes.slice(indexNode + 1).reverse()))
            {
                node._outcomes.forEach(process);
                node._incomes.forEach(process1);
            }
            return outFlowViews;
        }

        private double _getSweepInRadian()
        {
            if (!_sweepInRadian.HasValue)
            {
                var plotView = _sourceNode._sankeyPlotView();

                var sweepInRadian = _buildSweepInRadian(plotView._getSankeyRadialPlotDefinition()._plotConfigOption.sweep);

                _sweepInRadian = _getNodeWeightInRadian(plotView, sweepInRadian);
            }
            return _sweepInRadian.Value;
        }

        private double _getNodeWeightInRadian(ISankeyRadialPlotView plotView, double? actualSweep)
        {

            List<ISankeyRadialNodeView> nodes = plotView._nodeViews;
            double gap = _getNodeGapInRadian(plotView);
            double sum = nodes.reduce<double, ISankeyRadialNodeView>((a, b) => a + b._weight(), 0d);

            // With no total weight every width is zero.
            if (sum == 0) { return 0; }

            // A full circle subtracts one gap per node, since it wraps around; a partial sweep has
            // one gap fewer. Example: 4 nodes, gap 0.1, total weight 20, full circle gives (2π −
            // 0.4) / 20 ≈ 0.294.
            var result = !actualSweep.HasValue || actualSweep >= _Utility._PI2 ? (_Utility._PI2 - nodes.Count * gap) / sum :
                ((double)(actualSweep) - (nodes.Count - 1) * gap) / sum;

            // Gaps that use up the whole sweep make widths zero instead of negative.
            return result <= 0 ? 0 : result;
        }

        private double _getNodeGapInRadian(ISankeyRadialPlotView plotView)
        {
            return plotView._getSankeyRadialPlotDefinition()._nodeGapInRadian;
        }

        private double _buildSweepInRadian(double sweep)
        {

            // Any sweep of 360 degrees or more is treated as a full circle.
            return sweep < 360 ? _Utility._degreeToRadian(sweep) : _Utility._PI2;
        }
    }
}
