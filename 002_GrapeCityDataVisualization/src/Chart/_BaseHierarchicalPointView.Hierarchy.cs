/*
 * Computes this point's share of value at three scopes (among its siblings, among all points at
 * the same depth anywhere in the tree, and against the root) and exposes its depth, path and key
 * from the data object. Each ratio returns 1 for the root and 0 when the divisor is 0. Otherwise
 * it returns the absolute value of the quotient.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	partial class _BaseHierarchicalPointView<TDefinition, TOwnerView, TParentView> : IHierarchicalPointView
	{
		public List<IHierarchicalPointView> _children { get; private set; }

		public int _depth()
		{
			return this._data._depth();
		}

		public List<string> _path()
		{
			return this._data._path();
		}

		public DataValueType _key()
		{
			return this._data.key;
		}

		public double _percentageDetail()
		{
			if (this._parentPointView == null)
			{
				return 1;
			}

			// The sibling list includes this point itself, so siblings valued 2, 3 and 5 give this
			// point's 3 a share of 0.3. Negative values can cancel: 2 and -2 sum to 0 and yield 0.
			List<IHierarchicalPointView> parentChildren = this._parentPointView._children;
			double sumDataValue = 0;
			foreach (IHierarchicalPointView parentChild in parentChildren)
			{
				sumDataValue += parentChild._getDataValue();
			}

			if (sumDataValue == 0)
			{
				return 0;
			}
			return Math.abs(this._getDataValue() / sumDataValue);
		}

		public double _percentageLevel()
		{
			if (this._parentPointView == null)
			{
				return 1;
			}

			IHierarchicalPointView rootView = this._getHierarchicalPlotView()._getRootPointView();

			List<IHierarchicalPointView> levelPointViews = new List<IHierarchicalPointView>();
			// The walk covers the whole tree from the root, so points at this depth under other
			// branches count, not just siblings.
			rootView._traverseHierarchicalPointView<ITraverseContext>((view, context) =>
			{
				if (view._depth() == this._depth())
				{
					levelPointViews.Add(view);
				}
			}, null);

			double levelValue = ArrayExtension.reduce<double, IHierarchicalPointView>(levelPointViews, (a, b) => a + b._getDataValue(), 0);
			if (levelValue == 0)
			{
				return 0;
			}
			return Math.abs(this._getDataValue() / levelValue);
		}

		public double _percentagePlot()
		{
			if (this._parentPointView == null)
			{
				return 1;
			}

			IHierarchicalPointView rootView = this._getHierarchicalPlotView()._getRootPointView();
			double dataValue = this._getDataValue();
			double rootSumDataValue = rootView._getDataValue();
			if (rootSumDataValue == 0)
			{
				return 0;
			}
			return Math.abs(dataValue / rootSumDataValue);
		}
	}
}
