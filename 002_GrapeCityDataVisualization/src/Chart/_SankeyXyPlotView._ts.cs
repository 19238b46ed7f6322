/*
 * Builds the node and flow views of a Sankey plot from its flow records and lays them out. The
 * constructor first checks the flows through _calculateDataRange, which gives each distinct source
 * and target value an index and throws a RuntimeError when the resulting range fails
 * _fromIsSmallThanTo; only then does _createViews run. _createViews makes one node view per
 * distinct value, in first-seen order, and one flow or drop-off view per record. It links each of
 * these views to its nodes' outcome and income lists and to the source and target node lists.
 * Layout runs the base step and then the default XY Sankey layouter on this view.
 */
using GrapeCity.DataVisualization.TypeScript; // ArrayExtensions for Extensions.cs
using GrapeCity.DataVisualization.Chart.Models; // Definition for Extensions.cs
using GrapeCity.DataVisualization.Options;
using System; // Stream for Extensions.cs
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	// @startIgnore
	/**
	 * @hidden
	 * @private
	 */
	public class _XySankeyPlotView<TOwnerView> : _BaseSankeyPlotView<TOwnerView, ISankeyXyPlotDefinition, ISankeyPlotData, ISankeyXyNodeView, ISankeyXyFlowView>, IXySankeyPlotView
	where TOwnerView : class, IPlotListLayoutView
	{
		/// <summary>
		/// Nodes that have at least one outgoing flow or drop-off, each listed once, in the order
		/// first met.
		/// </summary>
		private readonly List<ISankeyXyNodeView> _sourceNodeViews;
		/// <summary>
		/// Nodes that receive at least one flow with a usable target; a node can sit in both this
		/// list and the source list.
		/// </summary>
		private readonly List<ISankeyXyNodeView> _targetNodeViews;

		public _XySankeyPlotView(TOwnerView ownerView, ISankeyXyPlotDefinition definition, ISankeyPlotData plotData): base(ownerView, definition, plotData)
		{
			this._sourceNodeViews = new List<ISankeyXyNodeView>();
			this._targetNodeViews = new List<ISankeyXyNodeView>();

			var flowData = plotData._getSankeyFlowsData();
			// Validation comes before view creation, so an invalid flow set throws before any node
			// or flow view exists.
			this._validateSankeyFlowsData(flowData);
			this._createViews(plotData);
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
			// Walks _nodeViews, the full node list, which holds every node whether it appears as a
			// source, a target or both.
			_TraverseUtility._traverseArrayWithTraverseContext(callback, this._nodeViews, context, context._needHitTestNotAllowedInfo);
		}
		
		public override void _traverseFlowView<TContext>(ITraverseCallbackWithContext<ISankeyFlowView, TContext> callback, TContext context)
		{
			_TraverseUtility._traverseArrayWithTraverseContext(callback, this._flowViews, context, context._needHitTestNotAllowedInfo);
		}
		
		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			// The base layout runs before the Sankey layouter, which receives this view and reads
			// its node and flow lists.
			base._layoutContent(render, rectangle, context);

			_SankeyXyPlotViewLayouter._defaultLayouter._layout(render, context, this);
		}

		private void _validateSankeyFlowsData(List<ISankeyFlowData> flowData)
		{
			var dataRange = this._calculateDataRange(flowData);

			if (!dataRange._fromIsSmallThanTo())
			{
				throw new RuntimeError(ErrorCode._Sankey_NotAllowedLowerValueGreaterThanHigherValue);
			}
		}

		private _DataRange _calculateDataRange(List<ISankeyFlowData> flowData)
		{
			var dataValueTypes = this._calculateSankeyDataValueTypeList(flowData);

			// Sized by the number of distinct values; for flows A to B and B to C the list is [A,
			// B, C] and the pairs put are (0, 1) and (1, 2).
			var dataRange = new _DataRange(dataValueTypes.Count);

			foreach (var d in flowData)
			{
				var dd = d;

				var fromIndex = _Utility._findIndex(dataValueTypes, dataValueType => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(dataValueType, dd._source));
				var toIndex = _Utility._findIndex(dataValueTypes, dataValueType => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(dataValueType, dd._target));

				dataRange._put(fromIndex, toIndex);
			}

			return dataRange;
		}

		private List<DataValueType> _calculateSankeyDataValueTypeList(List<ISankeyFlowData> flowData)
		{
			var dataValueTypes = new List<DataValueType>();

			foreach (var f in flowData)
			{
				var (source, target) = (f._source, f._target);

				// Values are compared with the data value equality comparer, so equal values from
				// different records are listed once.
				if (_Utility._findIndex(dataValueTypes, dataValueType => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(dataValueType, source)) < 0)
				{
					dataValueTypes.push(source);
				}

				if (_Utility._findIndex(dataValueTypes, dataValueType => _DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(dataValueType, target)) < 0)
				{
					dataValueTypes.push(target);
				}
			}

			return dataValueTypes;
		}

		private void _createViews(ISankeyPlotData plotData)
		{
			var flowData = plotData._getSankeyFlowsData();

			foreach (var d in flowData)
			{
				// Flows without a source get no view at all.
				if (d._source == null)
				{
					continue;
				}

				// A missing or NaN target makes a drop-off view that hangs only off the source
				// node; no target node is created for it.
				if (d._target == null || _DataValueTypeUtility._isNaN(d._target))
				{
					var sourceNodeView = this._findNodeViewByValue(this._nodeViews, d._source);
					var dropOffView = new _SankeyDropOffView<_XySankeyPlotView<TOwnerView>>(this, d, sourceNodeView);

					this._flowViews.push(dropOffView);
					sourceNodeView._outcomes.push(dropOffView);
					this._pushToNodeViewArrayIfNotExisted(sourceNodeView, this._sourceNodeViews);
				}
				else
				{
					var sourceNodeView = this._findNodeViewByValue(this._nodeViews, d._source);
					var targetNodeView = this._findNodeViewByValue(this._nodeViews, d._target);

					var flowView = new _SankeyXyFlowView<_XySankeyPlotView<TOwnerView>>(this, d, sourceNodeView, targetNodeView);

					this._flowViews.push(flowView);
					sourceNodeView._outcomes.push(flowView);
					this._pushToNodeViewArrayIfNotExisted(sourceNodeView, this._sourceNodeViews);

					targetNodeView._incomes.push(flowView);
					this._pushToNodeViewArrayIfNotExisted(targetNodeView, this._targetNodeViews);
				}
			}

			// Flow views are added to _visualViews before node views.
			this._visualViews.push(this._flowViews.asArray().toArray());
			this._visualViews.push(this._nodeViews.asArray().toArray());
		}

		private ISankeyXyNodeView _findNodeViewByValue(List<ISankeyXyNodeView> nodeViews, DataValueType value)
		{
			foreach (var nodeView in nodeViews)
			{
				if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(nodeView._value, value))
				{
					return nodeView;
				}
			}

			// When no node matches, a new node view is made and appended to the list passed in, so
			// this lookup both finds and creates nodes.
			var newNodeView = new _SankeyXyNodeView(this, value, this._sankeyNodeStyleBuilder);
			nodeViews.push(newNodeView);
			
			return newNodeView;
		}

		private void _pushToNodeViewArrayIfNotExisted(ISankeyXyNodeView nodeView, List<ISankeyXyNodeView> nodeViews)
		{
			// Uses indexOf, which matches the same instance; this works because
			// _findNodeViewByValue returns the one stored node view for equal values.
			if (nodeViews.indexOf(nodeView) < 0)
			{
				nodeViews.push(nodeView);
			}
		}
	}
}
