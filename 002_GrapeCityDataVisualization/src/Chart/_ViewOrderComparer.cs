/*
 * Chains view comparers and returns the first non-zero result. The hover policy's comparer, when
 * the plot supplies one, decides first, and selection order only breaks its ties.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	internal class _ViewOrderComparer : IComparer<IView>
	{
		private readonly List<IComparer<IView>> _comparers;

		/// <summary>
		/// parallelPlot and its _hoverBehaviorPolicy are dereferenced, so both must be non-null.
		/// </summary>
		public _ViewOrderComparer(IParallelPlotDefinition parallelPlot)
		{
			this._comparers = new List<IComparer<IView>>();
			IComparer<IView> visualViewOrderComparer = parallelPlot._hoverBehaviorPolicy._visualViewOrderComparer;
			bool hasComparer;
			if (visualViewOrderComparer != null)
			{
				hasComparer = true;
			}
			else
			{
				hasComparer = false;
			}
			if (hasComparer)
			{
				this._comparers.push(new IComparer<IView>[]
				{
					visualViewOrderComparer
				});
			}
			this._comparers.push(new IComparer<IView>[]
			{
				_ViewDataOrderComparer.instance
			});
		}

		/// <summary>
		/// Yields 0 when every comparer ties.
		/// </summary>
		public double _compare(IView a, IView b)
		{
			double num = 0.0;
			foreach (IComparer<IView> current in this._comparers)
			{
				double num2 = current._compare(a, b);
				if (num2 != 0.0)
				{
					num = num2;
					break;
				}
			}
			return num;
		}
	}
}
