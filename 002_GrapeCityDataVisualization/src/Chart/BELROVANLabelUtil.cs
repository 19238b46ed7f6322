/*
 * Turns a data-label axis placement into a signed side value that the junction layouters read:
 * Center gives 0, and otherwise the sign depends on whether the placement is Far and on which way
 * the point's axis runs. The axis direction is read from the Cartesian plot view at the point's
 * value or x position, is -1 for sunburst plots, and falls back to 1 in the remaining cases.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class BELROVANLabelUtil
	{
		public static double yAxisPositionValue(IPointView view, GrapeCity.DataVisualization.Options.DataLabelAxisPlacement placement)
		{
			// Center placement gives 0, which the junction layouters read as "no preferred side
			// on this axis".
			if ((placement == GrapeCity.DataVisualization.Options.DataLabelAxisPlacement.Center))
			{
				return 0;
			}
			// Gives 1 when the axis direction is positive and the placement is Far, or when the
			// direction is not positive and the placement is not Far; e.g. direction 1 with Far
			// gives xor(true, true) = false, so 1, and -1 otherwise.
			return ((xor((yAxisFarDirection(view) > 0), placement == GrapeCity.DataVisualization.Options.DataLabelAxisPlacement.Far)) ? 1 : 0) != 0 ? -1 : 1;
		}
		public static double xAxisPositionValue(IPointView view, GrapeCity.DataVisualization.Options.DataLabelAxisPlacement placement)
		{
			if ((placement == GrapeCity.DataVisualization.Options.DataLabelAxisPlacement.Center))
			{
				return 0;
			}
			return ((xor((xAxisFarDirection(view) > 0), placement == GrapeCity.DataVisualization.Options.DataLabelAxisPlacement.Far)) ? 1 : 0) != 0 ? -1 : 1;
		}
		public static double yAxisFarDirection(IPointView pointView)
		{
			if ((pointView is ICartesianPointView))
			{
				ICartesianPointView pointview = pointView as ICartesianPointView;
				ICartesianPlotView plotview = pointview._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView();
				INumberStackValue del = pointview._getDisplayValue();
				double? v;
				if (del == null)
				{
					v = null;
				}
				else
				{
					// Range points take the direction at the midpoint of value and previous,
					// counting a missing end as 0; e.g. value 10 and previous 4 give 7.
					if (pointview._isRangePointView())
					{
						double yposnew = (((!(del.value == null)) ? (double)del.value : 0) + ((!(del.previous == null)) ? (double)del.previous : 0)) / 2;
						v = yposnew;
					}
					else
					{
						v = del.value;
					}
				}
				return plotview._yAxisDirection(v);
			}
			else
			{
				// Non-Cartesian points always count as having a positive y direction.
				return 1;
			}
		}
		public static double xAxisFarDirection(IPointView pointView)
		{
			var plotview = pointView._getPlotView();
			if ((plotview is ICartesianPlotView))
			{
				if ((pointView is ICartesianPointView))
				{
					return (plotview as ICartesianPlotView)._xAxisDirection((pointView as ICartesianPointView)._getXPos());
				}
			}
			else if ((plotview is IHierarchicalPlotView))
			{
				if ((plotview is ISunburstPlotView))
				{
					return -1;
				}
			}
			// Reached by Cartesian plots whose point view is not Cartesian, by non-sunburst
			// hierarchical plots, and by any other plot.
			return 1;
		}
		public static bool xor(bool a, bool b)
		{
			// This is true exactly when a and b differ, because (b ? 1 : 0) == 0 holds only when b
			// is false, so a is compared with not b.
			return (a == ((b ? 1 : 0) == 0));
		}
		public static bool pointContains(IPointView pointview, IPoint pt)
		{
			// A point counts as contained whenever the hit test returns any non-null result.
			return pointview._hitTest(pt, 0, null) != null;
		}
	}
}
