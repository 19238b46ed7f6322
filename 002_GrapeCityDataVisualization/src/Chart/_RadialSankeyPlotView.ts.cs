/*
 * Builds the view objects for a radial Sankey plot and passes them to the radial layouter. The
 * constructor walks the flow records and, for each record with a source, creates a flow view
 * linked to a source node view and a target node view. Node views whose values compare equal are
 * shared. All flow views are then stored as one group and all node views as a second group. Layout
 * runs the base layout first and then the shared radial layouter, which reads the node and flow
 * views back through the getters below. The traverse methods pass every node view or flow view to
 * a callback.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Rekit;
using GrapeCity.DataVisualization.Rekit.Convert;
using GrapeCity.DataVisualization.Json;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Rekit.IO.Json;
using GrapeCity.DataVisualization.Util;
using static GrapeCity.DataVisualization.Debug;

using GrapeCity.DataVisualization.Drawing;
using System.Dynamic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialSankeyPlotView<TOwnerView> : _BaseSankeyPlotView<TOwnerView, ISankeyRadialPlotDefinition, ISankeyPlotData, ISankeyRadialNodeView, ISankeyRadialFlowView>, IRadialSankeyPlotView where TOwnerView : class, IPlotListLayoutView
    {
        public _RadialSankeyPlotView(TOwnerView ownerView, ISankeyRadialPlotDefinition definition, ISankeyPlotData plotData) :
            base(ownerView, definition, plotData)
        {
            // Node and flow views are built from the plot data here, before any layout runs.
            this._createSankeyViewItems(this._data);
        }

        /// <summary>
        /// The base layout runs first, then the radial layouter positions the nodes and flows.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);
            _SankeyRadialPlotViewLayouter._defaultLayouter._layout(render, rectangle, context, this);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            base._drawView(render, context);
        }

        private void _createSankeyViewItems(ISankeyPlotData plotData)
        {
            var flowViews = new List<ISankeyRadialFlowView>();
            var nodeViews = new List<ISankeyRadialNodeView>();

            var datas = plotData._getSankeyFlowsData();
            foreach (var d in datas)
            {
                // A record without a source is skipped entirely, so it yields neither a flow view
                // nor node views.
                if (d._source != null)
                {
                    var sourceNodeView = this._createOrGetNode(this._nodeViews, d._source);
                    var targetNodeView = this._createOrGetNode(this._nodeViews, d._target);

                    var view = new _SankeyRadialFlowView<_RadialSankeyPlotView<TOwnerView>>(this, d, sourceNodeView, targetNodeView);

                    // Each flow registers on both ends, as an outgoing flow on its source node and
                    // an incoming flow on its target node.
                    sourceNodeView._outcomes.push(view);
                    targetNodeView._incomes.push(view);

                    this._flowViews.push(view);
                    flowViews.push(view);

                    // Each node is kept only once in the local list, however many flows touch it.
                    // For example, flows A→B and A→C give the nodes [A, B, C].
                    if (nodeViews.indexOf(sourceNodeView) < 0)
                    {
                        nodeViews.push(sourceNodeView);
                    }

                    if (nodeViews.indexOf(targetNodeView) < 0)
                    {
                        nodeViews.push(targetNodeView);
                    }
                }
            }

            // Flows are pushed before nodes, so the visual views hold the flow group first and the
            // node group second.
            this._visualViews.push(flowViews.toArray());
            this._visualViews.push(nodeViews.toArray());
        }

        /// <summary>
        /// Searches the given list in order with the data-value equality comparer and returns the
        /// first match. If there is no match, it creates a node view with the shared node style
        /// builder and appends it, so node order follows each value's first appearance in the flow
        /// data. Each lookup is a linear scan.
        /// </summary>
        private ISankeyRadialNodeView _createOrGetNode(List<ISankeyRadialNodeView> nodeViews, DataValueType value)
        {
            foreach (var n in nodeViews)
            {
                if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(n._value, value))
                {
                    return n;
                }
            }

            var view = new _SankeyRadialNodeView(this, value, this._sankeyNodeStyleBuilder);
            nodeViews.push(view);
            return view;
        }

        public ISankeyRadialPlotDefinition _getSankeyRadialPlotDefinition()
        {
            return this._definition;
        }

        public ISankeyRadialCoordinateSystemView _getSankeyRadialCoordinateSystemView()
        {
            // The `as` cast yields null when the coordinate system view is not a radial Sankey
            // one.
            return this._coordinateSystemView() as ISankeyRadialCoordinateSystemView;
        }

        /// <summary>
        /// Node shapes come first, followed by flow shapes, each group in its array order.
        /// </summary>
        public List<_RectangleShape> _getLayoutShapes()
        {
            var shapes = new List<_RectangleShape>();
            foreach (var node in this._nodeViews)
            {
                shapes.push(node._getLayoutShape());
            }

            foreach (var f in this._flowViews)
            {
                shapes.push(f._getLayoutShape());
            }

            return shapes;
        }

        public override ISankeyPlotDefinition _getSankeyPlotDefinition()
        {
            return this._definition;
        }

        public override void _traverseNodeView<TContext>(ITraverseCallbackWithContext<ISankeyNodeView, TContext> callback, TContext context)
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, this._nodeViews, context);
        }

        public override void _traverseFlowView<TContext>(ITraverseCallbackWithContext<ISankeyFlowView, TContext> callback, TContext context)
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, this._flowViews, context);
        }
    }
}
