/*
 * Turns a list of Sankey flow records into node and flow views, with one node per distinct source
 * or target value. The constructor first checks the flow data through a check context built from
 * those distinct values, and throws if the check fails. It then loads the flows. A flow with a
 * source but no usable target becomes a drop-off flow. A flow with both ends becomes a flow
 * between two nodes. Nodes are shared through `_nodeViews` by value equality, and each one is also
 * recorded in the source list, the target list or both. Layout runs the base layout and then the
 * default XY layouter.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyXyPlotView<TOwnerView> : _SankeyPlotView<TOwnerView, ISankeyXyPlotDefinition, ISankeyXyNodeView, ISankeyXyFlowView>, ISankeyXyPlotView
        where TOwnerView : IPlotListLayoutView
    {
        /// <summary>
        /// Nodes that start at least one flow, including drop-off flows, in first-seen order and
        /// each listed at most once.
        /// </summary>
        private List<ISankeyXyNodeView> _sourceNodeViews;
        /// <summary>
        /// Nodes that end at least one flow between two nodes; drop-off flows never add to this
        /// list.
        /// </summary>
        private List<ISankeyXyNodeView> _targetNodeViews;
        /// <summary>
        /// Style builder handed to every drop-off view; it must be set before `_loadFlowData` runs.
        /// </summary>
        private IPointStyleBuilder _dropOffFlowStyleBuilder;
        public _SankeyXyPlotView(TOwnerView layoutView, ISankeyXyPlotDefinition definition, ISankeyPlotData plotData) : base(layoutView, definition, plotData)
        {
            this._dropOffFlowStyleBuilder = new _SankeyDropOffPointStyleBuilder<ISankeyFlowView>();
            this._sourceNodeViews = new List<ISankeyXyNodeView>();
            this._targetNodeViews = new List<ISankeyXyNodeView>();
            // The check runs before any view is created, so bad data throws while `_nodeViews` and
            // `_flowViews` are still untouched.
            this._checkFlowDataScaleType(plotData._getSankeyFlowsData());
            this._loadFlowData(plotData);
        }
        public ISankeyXyPlotDefinition _getSankeyXyPlotDefinition()
        {
            return this._definition;
        }
        public List<ISankeyXyNodeView> _getSourceNodeViews()
        {
            return this._sourceNodeViews;
        }
        public List<ISankeyXyNodeView> _getTargetNodeViews()
        {
            return this._targetNodeViews;
        }
        public override ISankeyPlotDefinition _getSankeyPlotDefinition()
        {
            return this._definition;
        }
        public override void _traverseNodeView<TContext>(ITraverseCallbackWithContext<ISankeyNodeView, TContext> callback, TContext context)
        {
            _TraverseUtility._traverseArrayWithTraverseContext<ISankeyNodeView, ISankeyXyNodeView, TContext>(callback, this._nodeViews, context, false);
        }
        public override void _traverseFlowView<TContext>(ITraverseCallbackWithContext<ISankeyFlowView, TContext> callback, TContext context)
        {
            _TraverseUtility._traverseArrayWithTraverseContext<ISankeyFlowView, ISankeyXyFlowView, TContext>(callback, this._flowViews, context, false);
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The base layout runs first, then the XY layouter places nodes and flows inside the
            // result.
            base._layoutContent(render, rectangle, context);
            _SankeyXyPlotViewLayouter._defaultLayouter._layout(render, context, this);
        }
        private void _checkFlowDataScaleType(List<ISankeyFlowData> flows)
        {
            if (this._getDataTypeCheckContext(flows)._isValid())
                return;
            throw new RuntimeError(ErrorCode.MarkerCustomPathGeneratorNotFound);
        }
        private _DataContextCheckContext _getDataTypeCheckContext(List<ISankeyFlowData> sourceAndTargets)
        {
            // The check context is sized by the number of distinct values and receives one index
            // pair per flow. For flows A→B and B→C the values are [A, B, C] and the pairs pushed
            // are (0,1) and (1,2).
            var coordinateValues = this._getCoordinateValues(sourceAndTargets);
            var context = new _DataContextCheckContext(coordinateValues.Count);
            foreach (var flowData in sourceAndTargets)
            {
                int sourceIndex = -1, targetIndex = -1;
                sourceIndex = _Utility._findIndex(coordinateValues, flowSource => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(flowSource, flowData._source));
                targetIndex = _Utility._findIndex(coordinateValues, flowTarget => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(flowTarget, flowData._target));
                context._push(sourceIndex, targetIndex);
            }
            return context;
        }
        private List<DataValueType> _getCoordinateValues(List<ISankeyFlowData> flows)
        {
            DataValueType flowSource = null, flowTarget = null;
            var results = new List<DataValueType>();
            foreach (var flowData in flows)
            {
                flowSource = flowData._source;
                flowTarget = flowData._target;
                // Each distinct value is kept once, in first-appearance order with a flow's source
                // before its target. Each lookup scans linearly, so the cost grows quadratically
                // with the number of flows.
                if (_Utility._findIndex(results, flow => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(flow, flowSource)) < 0)
                    results.push((flowSource));
                if (_Utility._findIndex(results, flow => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(flow, flowTarget)) >= 0)
                    continue;
                results.push(flowTarget);
            }
            return results;
        }
        private void _loadFlowData(ISankeyPlotData plotData)
        {
            _SankeyDropOffView sankeyDropOffView = null;
            ISankeyXyNodeView nodeViewSource = null, nodeViewTarget = null;
            _SankeyXyFlowView sankeyXyFlowView = null;
            IView[] _d_temp;
            using (var enum_1 = plotData._getSankeyFlowsData().GetEnumerator())
            {
                while (enum_1.MoveNext())
                {
                    var flowData = enum_1.Current;
                    // Flows with a null source are skipped entirely: they create neither a node
                    // nor a flow view.
                    if (flowData._source != null)
                    {
                        // A null or NaN target marks a drop-off. The source node gets an outgoing
                        // drop-off view, and no target node is created.
                        if (flowData._target == null || _DataValueTypeUtility._isNaN(flowData._target))
                        {
                            var sourceView = this._getOrAddNodeViewByCoordinator(this._nodeViews, flowData._source);
                            this._flowViews.push(sankeyDropOffView = new _SankeyDropOffView(this, flowData, sourceView, this._dropOffFlowStyleBuilder));
                            sourceView._outcomes.push(sankeyDropOffView);
                            this._addNodeViewIfNotExist(sourceView, this._sourceNodeViews);
                        }
                        else
                        {
                            // Both ends resolve through the shared `_nodeViews`, so a value that
                            // is a target in one flow and a source in another maps to the same
                            // node, which can then appear in both lists.
                            nodeViewSource = this._getOrAddNodeViewByCoordinator(this._nodeViews, flowData._source);
                            nodeViewTarget = this._getOrAddNodeViewByCoordinator(this._nodeViews, flowData._target);
                            sankeyXyFlowView = new _SankeyXyFlowView(this, flowData, nodeViewSource, nodeViewTarget, this._sankeyFlowPointStyleBuilder);
                            nodeViewSource._outcomes.push(sankeyXyFlowView);
                            this._flowViews.push(sankeyXyFlowView);
                            nodeViewTarget._incomes.push(sankeyXyFlowView);
                            this._addNodeViewIfNotExist(nodeViewSource, this._sourceNodeViews);
                            this._addNodeViewIfNotExist(nodeViewTarget, this._targetNodeViews);
                        }
                    }
                }
            }
            // The flow array is pushed before the node array, so `_visualViews` holds them in that
            // order.
            _d_temp = this._flowViews.asArray().toArray();
            this._visualViews.push(_d_temp);
            _d_temp = this._nodeViews.asArray().toArray();
            this._visualViews.push(_d_temp);
        }
        /// <summary>
        /// Finds the node whose value equals the given one by linear scan. If none matches, it
        /// creates a node with the shared node style builder and appends it to the given list.
        /// </summary>
        private ISankeyXyNodeView _getOrAddNodeViewByCoordinator(List<ISankeyXyNodeView> nodeViews, DataValueType source)
        {
            foreach (var nodeView in nodeViews)
            {
                if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(nodeView._value, source))
                    return nodeView;
            }
            var newNodeView = new _SankeyXyNodeView(this, source, this._sankeyNodeStyleBuilder);
            nodeViews.push((newNodeView));
            return newNodeView;
        }
        private void _addNodeViewIfNotExist(ISankeyXyNodeView nodeView, List<ISankeyXyNodeView> addArray)
        {
            // Membership is checked by `indexOf` on the node object itself, which keeps each node
            // at most once per list even when it takes part in many flows.
            if (addArray.indexOf(nodeView) >= 0)
                return;
            addArray.push((nodeView));
        }
    }
}
