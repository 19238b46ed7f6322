/*
 * Turns a label's axis placement into a side value of -1, 0 or +1 by combining it with the axis
 * direction at the point. The axis direction comes from the plot view, queried at the point's
 * position. A boolean xor and a hit-test wrapper complete the helpers.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BelrovanLabelUtility
	{
		// placement:Far(+1), 倒置布局 direction > 0 或 placement ==Near

		public static double yAxisPositionValue(IPointView view, DataLabelAxisPlacement placement)
		{
			if (placement == DataLabelAxisPlacement.Center)
			{
				return 0;
			}


			// With far direction +1, Far gives -1 and Near gives +1. With far direction 0 or -1,
			// Far gives +1 and Near gives -1.
			if (_BelrovanLabelUtility.xor(_BelrovanLabelUtility.yAxisFarDirection(view) > 0, placement == DataLabelAxisPlacement.Near))
			{
				return -1;
			}
			return 1;
		}

		/// <summary>
		/// Same rule as the y version but with the x-axis direction. The result is -1 when the
		/// direction is positive and placement is not Near, or when it is not positive and
		/// placement is Near.
		/// </summary>
		public static double xAxisPositionValue(IPointView view, DataLabelAxisPlacement placement)
		{
			if (placement == DataLabelAxisPlacement.Center)
			{
				return 0;
			}

			if (_BelrovanLabelUtility.xor(_BelrovanLabelUtility.xAxisFarDirection(view) > 0, placement == DataLabelAxisPlacement.Near))
			{
				return -1;
			}

			return 1;
		}


		public static double yAxisFarDirection(IPointView pointView)
		{
			if ((pointView as ICartesianPointView) != null)
			{
				ICartesianPointView point = (pointView as ICartesianPointView);
				INumberStackValue readableValue = point._getDisplayValue();
				double? rawValue = null;

				// Without a display value, rawValue stays null and null is what the plot receives.
				if (readableValue != null)
				{
					if (point._isRangePointView() == false)
					{
						// Non-range points use the midpoint of value and previous, reading nulls
						// as 0, so value 10 over previous 4 gives 7.
						double value = _Utility._toNonNullNumber(readableValue.value, 0);
						double previous = _Utility._toNonNullNumber(readableValue.previous, 0);
						rawValue = (value + previous) / 2;

					}
					else
					{
						rawValue = readableValue.value;
					}

				}

				ICartesianPlotView plotView = point._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView();

				return plotView._yAxisDirection(rawValue);
			}

			// Point views that are not cartesian get +1.
			return 1;
		}

		public static double xAxisFarDirection(IPointView pointView)
		{
			// Sunburst plots report -1. Other hierarchical plots, other plot types and
			// non-cartesian points in cartesian plots fall through to +1.
			IPlotView plotView = pointView._getPlotView();

			if ((plotView as ICartesianPlotView) != null)
			{
				if ((pointView as ICartesianPointView) != null)
				{
					return (plotView as ICartesianPlotView)._xAxisDirection((pointView as ICartesianPointView)._getXPos());
				}
			}
			else if ((plotView as IHierarchicalPlotView) != null)
			{
				if ((plotView as ISunburstPlotView) != null)
				{
					return -1;
				}
			}

			return 1;
		}

		public static bool xor(bool a, bool b)
		{
			// This is true exactly when a and b differ, so (true, false) gives true == true.
			return a == (b == false);
		}

		public static bool pointContains(IPointView pointview, IPoint pt)
		{
			// Any non-null hit-test result counts as containing pt.
			return pointview._hitTest(pt, 0, null) != null;
		}
	}
}
