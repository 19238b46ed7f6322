/*
 * Orders views by selection state only: when both are selecting views, an unselected one compares
 * before a selected one, and every other pair ties at zero.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	internal class _ViewDataOrderComparer : IComparer<IView>
	{
		public static readonly _ViewDataOrderComparer instance = new _ViewDataOrderComparer();

		public double _compare(IView a, IView b)
		{
			if (a is ISelectingView)
			{
				bool bothSelecting;
				if (b is ISelectingView)
				{
					bothSelecting = true;
				}
				else
				{
					bothSelecting = false;
				}
				if (bothSelecting)
				{
					return (double)this.compareSelection((ISelectingView)a, (ISelectingView)b);
				}
			}
			return 0.0;
		}

		/// <summary>
		/// Returns 1 when only a is selected and -1 when only b is, so an ascending sort puts
		/// selected views last.
		/// </summary>
		private int compareSelection(ISelectingView a, ISelectingView b)
		{
			if (a._isSelected() == b._isSelected())
			{
				return 0;
			}
			int result;
			if (a._isSelected())
			{
				result = 1;
			}
			else
			{
				result = -1;
			}
			return result;
		}
	}
}
