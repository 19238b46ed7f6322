/*
 * Presents the point view as a hierarchical model whose properties read straight from the data
 * object, and supplies recursive walks over the child views for traversal and selection queries.
 * Children are exposed as models by converting each child view and dropping any that convert to
 * null.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	partial class _BaseHierarchicalPointView<TDefinition, TOwnerView, TParentView> : IHierarchicalPointModel, IViewWithHasSelection
	{
		public string valueDefinition
		{
			get
			{
				return this._data._valueDefinition();
			}
		}

		public DataValueType detail
		{
			get
			{
				return this._data.key;
			}
		}

		public string name
		{
			get
			{
				return this._getName();
			}
		}

		public int depth
		{
			get
			{
				return this._data._depth();
			}
		}

		public double? value
		{
			get
			{
				return this._data._value();
			}
		}

		public List<IHierarchicalPointModel> children
		{
			get
			{
				return ArrayExtension.filter(
					ArrayExtension.map(this._children, c => _HierarchicalViewModelUtility._toHierarchicalPointModel(c)),
					c => c != null);
			}
		}

		public IHierarchicalPlotView _getHierarchicalPlotView()
		{
			return this._owner;
		}

		public string _getName()
		{
			return this._data._name();
		}

		public void _traverseHierarchicalChildView<TContext>(ITraverseCallbackWithContext<IHierarchicalPointView, TContext> callback, TContext context)
			where TContext : ITraverseContext
		{
			// Only the direct child list is handed to the shared helper; this view itself is not
			// passed.
			_TraverseUtility._traverseArrayWithTraverseContext<IHierarchicalPointView, IHierarchicalPointView, TContext>(callback, this._children, context, false);
		}

		public void _traverseHierarchicalPointView<TContext>(ITraverseCallbackWithContext<IHierarchicalPointView, TContext> callback, TContext context)
			where TContext : ITraverseContext
		{
			// The cancel flag is checked on entry to each node, so a callback that sets it stops
			// every later visit in this pre-order walk. A null context never cancels.
			if (context != null && context._cancel)
			{
				return;
			}

			callback(this, context);

			foreach (IHierarchicalPointView child in this._children)
			{
				child._traverseHierarchicalPointView(callback, context);
			}
		}

		public bool _hasSelectedPointView()
		{
			if (this._isSelected())
			{
				return true;
			}

			foreach (IHierarchicalPointView child in this._children)
			{
				if (child._hasSelectedPointView())
				{
					return true;
				}
			}

			return false;
		}

		public bool _hasSelection()
		{
			if (this._isSelected())
			{
				return true;
			}

			foreach (IHierarchicalPointView child in this._children)
			{
				// The cast requires every child to also implement IViewWithHasSelection; any other
				// child throws InvalidCastException.
				if (((IViewWithHasSelection)child)._hasSelection())
				{
					return true;
				}
			}

			return false;
		}
	}
}
