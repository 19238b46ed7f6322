/*
 * Builds and lays out the radial variant of a Sankey plot view. At construction each flow in the
 * plot data becomes a flow view joined to shared node views, which are found or created by value
 * so that each distinct value gets one node view. Both collections live in the inherited fields
 * and are also pushed into _visualViews. Layout runs the base layout first, then hands the view to
 * the shared radial layouter, which reads the node views, the flow views and the radial coordinate
 * system back through this class.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;
	using System.Collections.Generic;

	public partial class _SankeyRadialPlotView<TOwnerView> : _SankeyPlotView<TOwnerView, ISankeyRadialPlotDefinition, ISankeyRadialNodeView, ISankeyRadialFlowView>, ISankeyRadialPlotView where TOwnerView : IPlotListLayoutView
	{
		public _SankeyRadialPlotView(TOwnerView layoutView,ISankeyRadialPlotDefinition definition,ISankeyPlotData plotData):base(layoutView,definition,plotData)
		{
			// Node and flow views are built once, here, from the data model; later layout only
			// positions them.
			this._processData(_dataModel);
		}

		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			base._layoutContent(render, rectangle, context);

			_SankeyRadialPlotViewLayouter._defaultLayouter._layout(render, rectangle, context, this);
		}

		protected override void _drawView(IRender render, IRenderContext context)
		{
			base._drawView(render, context);
		}

		private void _processData(ISankeyPlotData data)
		{
			ISankeyRadialNodeView currentNodeView = null;
			_SankeyRadialFlowView currentFlowView = null;
			var flowViews = new List<ISankeyRadialFlowView>();
			var nodeViews = new List<ISankeyRadialNodeView>();
			foreach(var flowData in data._getSankeyFlowsData())
			{
				// A flow without a source is skipped entirely, so it creates no node view and no
				// flow view.
				if(flowData._source != null)
				{
					// The source is looked up before the target, so node views enter _nodeViews in
					// order of first appearance, and the radial layouter uses that order as their
					// angular order around the circle.
					var sourceNodeView = this._createNodeViewIfNotExist(_nodeViews,flowData._source);
					currentNodeView = this._createNodeViewIfNotExist(_nodeViews, flowData._target);

					currentFlowView = new _SankeyRadialFlowView(this,flowData,sourceNodeView,currentNodeView,this._sankeyFlowPointStyleBuilder);

					sourceNodeView._outcomes.push(currentFlowView);
					currentNodeView._incomes.push(currentFlowView);
					_flowViews.push(currentFlowView);
					flowViews.push(currentFlowView);

					// _nodeViews has already received any new node; this local list separately
					// keeps one copy of each node used by the kept flows, for _visualViews.
					if (nodeViews.indexOf(sourceNodeView) < 0)
					{
						nodeViews.push(sourceNodeView);
					}
					if (nodeViews.indexOf(currentNodeView) < 0)
					{
						nodeViews.push(currentNodeView);
					}
				}
			}

			// The flow array is added ahead of the node array.
			_visualViews.push(flowViews.toArray());
			_visualViews.push(nodeViews.toArray());
		}

		/// <summary>
		/// Linear search with the shared value comparer, so each lookup makes one pass over the
		/// list; on a miss the new node view is appended to the passed list as well as returned.
		/// </summary>
		private ISankeyRadialNodeView _createNodeViewIfNotExist(List<ISankeyRadialNodeView> nodeViews, DataValueType value)
		{
			foreach(var nodeView in nodeViews)
			{
				if (((IEqualityComparer<DataValueType>)_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer)._equalsWith(nodeView._value, value))
				{
					return nodeView;
				}
			}

			var node = new _SankeyRadialNodeView(this,value, this._sankeyNodeStyleBuilder);
			nodeViews.push(node);
			return node;
		}

		public ISankeyRadialPlotDefinition _getSankeyRadialPlotDefinition()
		{
			return this._definition;
		}

		public ISankeyRadialCoordinateSystemView _getSankeyRadialCoordinateSystemView()
		{
			// Yields null when the coordinate system view is not a radial one, because of the as
			// cast.
			return this._coordinateSystemView() as ISankeyRadialCoordinateSystemView;
		}

		public List<_RectangleShape> _getLayoutShapes()
		{
			// Node shapes are listed first, then flow shapes.
			var shapes = new List<_RectangleShape>();

			foreach(var node in this._nodeViews)
			{
				shapes.push(node._getLayoutShape());
			}

			foreach(var flowView in this._flowViews)
			{
				shapes.push(flowView._getLayoutShape());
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
