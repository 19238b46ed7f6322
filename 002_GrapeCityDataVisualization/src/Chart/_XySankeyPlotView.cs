/*
 * Builds and lays out an XY Sankey plot from flow records that link a source value to a target
 * value. The constructor first checks the flows and throws when their source-to-target matrix
 * reports no drop-off. It then turns each flow into views. Nodes are matched by value, so each
 * distinct value gets one node. A flow with no target becomes a drop-off view attached to its
 * source node. Every other flow becomes a flow view wired into its source's outcomes and its
 * target's incomes. Source and target node lists are kept separately and exposed through getters,
 * and layout applies the shared XY layouter after the base layout.
 */
#nullable disable warnings

using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XySankeyPlotView<TOwnerView> : _BaseSankeyPlotView<TOwnerView, ISankeyXyPlotDefinition, ISankeyPlotData, ISankeyXyNodeView, ISankeyXyFlowView>, IXySankeyPlotView where TOwnerView : class, IPlotListLayoutView
    {
        /// <summary>
        /// Distinct nodes that start at least one flow or drop-off, in the order they first appear.
        /// </summary>
        private readonly List<ISankeyXyNodeView> _sourceNodeViews;
        /// <summary>
        /// Distinct nodes that end at least one non-drop-off flow. A node can appear in both this
        /// list and the source list.
        /// </summary>
        private readonly List<ISankeyXyNodeView> _targetNodeViews;

        public _XySankeyPlotView(
            TOwnerView ownerView,
            ISankeyXyPlotDefinition definition,
            ISankeyPlotData plotData)
            : base(ownerView, definition, plotData)
        {
            // Both lists must exist before _createSankeyXyPlotView runs, because it appends to
            // them.
            this._sourceNodeViews = new List<ISankeyXyNodeView>();
            this._targetNodeViews = new List<ISankeyXyNodeView>();

            // NOTE: 数据验证
            this._validateSankeyFlowsData(plotData._getSankeyFlowsData());

            // NOTE: 构建视图
            this._createSankeyXyPlotView(plotData);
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

        /// <summary>
        /// Walks _nodeViews, which holds every node created, whether it is a source or a target.
        /// </summary>
        public override void _traverseNodeView<TContext>(ITraverseCallbackWithContext<ISankeyNodeView, TContext> callback, TContext context)
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, _nodeViews, context, false);
        }

        public override void _traverseFlowView<TContext>(ITraverseCallbackWithContext<ISankeyFlowView, TContext> callback, TContext context)
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, _flowViews, context, false);
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The base layout runs first, and then the shared default XY layouter is applied to
            // this view.
            base._layoutContent(render, rectangle, context);

            _SankeyXyPlotViewLayouter._defaultLayouter._layout(render, context, this);
        }

        private void _validateSankeyFlowsData(List<ISankeyFlowData> sankeyFlowsData)
        {
            // The check runs before any view is created, so a failing data set leaves no partially
            // built nodes or flows.
            if (!this._checkSankeyFlowsDataHasDropOffFlow(sankeyFlowsData).hasDropOff())
            {
                throw new RuntimeError(ErrorCode.FlowsDataNoDropOff);
            }
        }

        private SankeyFlowDataMatrix _checkSankeyFlowsDataHasDropOffFlow(List<ISankeyFlowData> sankeyFlowsData)
        {

            int sourceIndex, targetIndex;

            // Each distinct value's position in this list is its matrix index, so the matrix has
            // one row and one column per value. For example, flows A→B and B→C give [A, B, C], a
            // 3×3 matrix with cells (0,1) and (1,2) set.
            var valueTypes = this._collectSankeyValueTypes(sankeyFlowsData);

            var matrix = new SankeyFlowDataMatrix(valueTypes.Count);

            foreach (var sankeyFlowsDatum in sankeyFlowsData)
            {
                // Indices are looked up with the same comparer used when collecting, so each flow
                // marks the cell at its source row and target column.
                sourceIndex = _Utility._findIndex(valueTypes, (x => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(x, sankeyFlowsDatum._source)));
                targetIndex = _Utility._findIndex(valueTypes, (x => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(x, sankeyFlowsDatum._target)));
                matrix.set(sourceIndex, targetIndex);
            }

            return matrix;
        }

        private List<DataValueType> _collectSankeyValueTypes(List<ISankeyFlowData> sankeyFlowsData)
        {
            // Order of first appearance decides each value's index, and within one flow the source
            // is added before the target.
            var containedValues = new List<DataValueType>();

            foreach (var sankeyFlowData in sankeyFlowsData)
            {
                var (source, target) = (sankeyFlowData._source, sankeyFlowData._target);
                // Values are compared with the data-value comparer rather than by reference, so
                // equal values from different flows are stored only once.
                var sourceIndex = _Utility._findIndex(containedValues, (x => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(x, source)));
                if (sourceIndex < 0)
                {
                    containedValues.push(source);
                }

                var targetIndex = _Utility._findIndex(containedValues, (x => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(x, target)));
                if (targetIndex < 0)
                {
                    containedValues.push(target);
                }
            }

            return containedValues;
        }

        private void _createSankeyXyPlotView(ISankeyPlotData plotData)
        {
            // Flows are handled in data order, so node creation order and the order of both node
            // lists follow first appearance.
            foreach (var sankeyFlowData in plotData._getSankeyFlowsData())
            {
                // A flow without a source produces no node and no view.
                if (sankeyFlowData._source == (DataValueType)null)
                {
                    continue;
                }

                // A null or NaN target marks a drop-off. For A→NaN, only node A is created, and it
                // enters the source list. The drop-off joins A's outcomes and the flow list, but
                // the target list is never touched.
                if (sankeyFlowData._target == (DataValueType)null || _DataValueTypeUtility._isNaN(sankeyFlowData._target))
                {
                    var sourceNodeView = this._createOrQueryNodeView(_nodeViews, sankeyFlowData._source);
                    var dropOffView = new _SankeyDropOffView<_XySankeyPlotView<TOwnerView>>(this, sankeyFlowData, sourceNodeView);
                    sourceNodeView._outcomes.push(dropOffView);
                    this._flowViews.push(dropOffView);
                    this._addSourceNodeView(sourceNodeView, this._sourceNodeViews);
                    continue;
                }

                // For a self-loop A→A, both lookups return the same node, which then records the
                // flow as both an income and an outcome.
                var sourceNode = this._createOrQueryNodeView(_nodeViews, sankeyFlowData._source);
                var targetNode = this._createOrQueryNodeView(_nodeViews, sankeyFlowData._target);
                var flowView = new _SankeyXyFlowView<_XySankeyPlotView<TOwnerView>>(this, sankeyFlowData, sourceNode, targetNode);

                targetNode._incomes.push(flowView);
                this._flowViews.push(flowView);
                sourceNode._outcomes.push(flowView);
                this._addSourceNodeView(sourceNode, this._sourceNodeViews);
                this._addNodeToNodeViews(targetNode, this._targetNodeViews);
            }
            // Flows are pushed into _visualViews before nodes, which fixes their relative order in
            // that list.
            this._visualViews.push<IModelView>(this._flowViews.asArray().toArray());
            this._visualViews.push<IModelView>(this._nodeViews.asArray().toArray());
        }

        /// <summary>
        /// Linear search by value that returns the existing node or creates, registers and returns
        /// a new one, so repeated values share one node. The cost grows with the node count for
        /// every flow.
        /// </summary>
        private ISankeyXyNodeView _createOrQueryNodeView(List<ISankeyXyNodeView> views, DataValueType value)
        {
            foreach (var item in views)
            {
                if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(item._value, value))
                {
                    return item;
                }
            }
            var node = new _SankeyXyNodeView(this, value, this._sankeyNodeStyleBuilder);
            views.push(node);
            return node;
        }

        private void _addSourceNodeView(ISankeyXyNodeView sourceNodeView, List<ISankeyXyNodeView> sourceNodeViews)
        {
            // indexOf compares by reference, which keeps each node at most once in the list.
            if (sourceNodeViews.indexOf(sourceNodeView) < 0)
            {
                sourceNodeViews.push(sourceNodeView);
            }
        }

        private void _addNodeToNodeViews(ISankeyXyNodeView targetNodeView, List<ISankeyXyNodeView> targetNodeViews)
        {
            // Same reference-based deduplication as _addSourceNodeView, applied to the target
            // list.
            if (targetNodeViews.indexOf(targetNodeView) < 0)
            {
                targetNodeViews.push(targetNodeView);
            }
        }
    }
}
