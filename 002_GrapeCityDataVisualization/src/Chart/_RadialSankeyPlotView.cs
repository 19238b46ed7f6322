/*
 * Builds and lays out a radial Sankey plot. The constructor turns each flow record into a flow
 * view tied to shared source and target node views, then registers flows and nodes as two groups
 * of visual views. Layout runs the base layout and then the radial layouter on this view.
 * Traversal, layout-shape collection and definition access all read the same node and flow lists
 * filled during construction.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{

    public class _RadialSankeyPlotView<TOwnerView> : _BaseSankeyPlotView<TOwnerView, ISankeyRadialPlotDefinition, ISankeyPlotData, ISankeyRadialNodeView, ISankeyRadialFlowView>, IRadialSankeyPlotView where TOwnerView : class, IPlotListLayoutView
    {
        public _RadialSankeyPlotView(TOwnerView ownerView, ISankeyRadialPlotDefinition definition, ISankeyPlotData plotData) : base(ownerView, definition, plotData)
        {
            // Views are built once here from the plot data, so the node and flow lists exist
            // before any layout or traversal.
            this._initViews(_data);
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);
            // The radial layouter runs after the base layout and is given this view, so it works
            // on the node and flow lists built in the constructor.
            _SankeyRadialPlotViewLayouter._defaultLayouter._layout(render, rectangle, context, this);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            base._drawView(render, context);
        }

        private void _initViews(ISankeyPlotData data)
        {
            var newFlowViews = new List<ISankeyRadialFlowView>();
            var newNodeViews = new List<ISankeyRadialNodeView>();

            foreach (var flowData in data._getSankeyFlowsData())
            {
                // Flows whose source is null are skipped: no flow view is created and neither
                // endpoint becomes a node view.
                if (flowData._source != null)
                {
                    // The lookup also registers: an unseen value gets a new node view appended to
                    // _nodeViews. Two flows sharing a value, say A→B and A→C, therefore both
                    // attach to the same A view.
                    var sourceView = this._getSankeyRadialNodeViewFromList(_nodeViews, flowData._source);
                    var targetView = this._getSankeyRadialNodeViewFromList(_nodeViews, flowData._target);
                    var flowView = new _SankeyRadialFlowView<_RadialSankeyPlotView<TOwnerView>>(this, flowData, sourceView, targetView);

                    // Each flow is recorded on both endpoints, so a node knows its incoming and
                    // outgoing flows; in the A→B, A→C case, A ends with two outcomes.
                    targetView._incomes.push(flowView);
                    sourceView._outcomes.push(flowView);

                    if (newFlowViews.indexOf(flowView) < 0)
                    {
                        newFlowViews.push(flowView);
                        _flowViews.push(flowView);
                    }

                    if (newNodeViews.indexOf(sourceView) < 0)
                    {
                        newNodeViews.push(sourceView);
                    }

                    if (newNodeViews.indexOf(targetView) < 0)
                    {
                        newNodeViews.push(targetView);
                    }
                }
            }
            // Flows are pushed as one group and nodes as a second group after them, keeping the
            // two kinds as separate entries in _visualViews.
            _visualViews.push(newFlowViews.toArray());
            _visualViews.push(newNodeViews.toArray());

        }

        /// <summary>
        /// Scans the list, comparing node values with the shared data-value comparer. On a miss the
        /// new view is appended to the caller's list, so the list passed in is changed.
        /// </summary>
        private ISankeyRadialNodeView _getSankeyRadialNodeViewFromList(List<ISankeyRadialNodeView> views, DataValueType value) {
            foreach (var view in views)
            {
                if (((IEqualityComparer<DataValueType>)_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer)._equalsWith(view._value, value))
                {//添加相等性的判断
                    return view;
                }
            }

            var nodeView = new _SankeyRadialNodeView(this, value, _sankeyNodeStyleBuilder);
            views.push(nodeView);
            return nodeView;
        }

        public ISankeyRadialPlotDefinition _getSankeyRadialPlotDefinition()
        {
            return this._definition;
        }

        public ISankeyRadialCoordinateSystemView _getSankeyRadialCoordinateSystemView()
        {
            return this._coordinateSystemView() as ISankeyRadialCoordinateSystemView;
        }

        public List<_RectangleShape> _getLayoutShapes()
        {
            List<_RectangleShape>  shapes = new List<_RectangleShape>();
            // Node shapes come first, then flow shapes, each in list order.
            foreach (var view in this._nodeViews)
            {
                shapes.push(view._getLayoutShape());
            }
            foreach (var view in this._flowViews)
            {
                shapes.push(view._getLayoutShape());
            }
            return shapes;
        }

        public override ISankeyPlotDefinition _getSankeyPlotDefinition()
        {
            return this._definition;
        }

        public override void _traverseNodeView<TContext>(ITraverseCallbackWithContext<ISankeyNodeView, TContext> callback, TContext context)
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, this._nodeViews, context, false);
        }

        public override void _traverseFlowView<TContext>(ITraverseCallbackWithContext<ISankeyFlowView, TContext> callback, TContext context)
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, this._flowViews, context, false);
        }
    }
}
