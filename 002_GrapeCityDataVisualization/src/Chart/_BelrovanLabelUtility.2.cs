/*
 * Helpers that turn a point's direction along an axis into a sign for placing its label. The
 * far-direction methods ask the cartesian plot for the direction of the point's value or x
 * position, and the position-value methods combine that direction with an invert placement through
 * xor.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BelrovanLabelUtility
	{
		/// <summary>
		/// Returns 0 for none. Otherwise it returns -1 when exactly one of positive direction and
		/// invert placement holds, else 1. Example: a positive direction without invert gives
		/// xor(true, false), so -1; a positive direction with invert gives 1.
		/// </summary>
		public static double yAxisPositionValue(IPointView view, DataLabelAxisPlacement placement)
		{
			if (placement == DataLabelAxisPlacement.none)
			{
				return 0;
			}

			var primaryAxisFarDirection = yAxisFarDirection(view) > 0;
			var definitionCalled = DataLabelAxisPlacement.invert == placement;

			var xor1 = xor(primaryAxisFarDirection, definitionCalled);
			if (xor1)
			{
				return -1;
			}

			return 1;
		}

		public static double xAxisPositionValue(IPointView view, DataLabelAxisPlacement placement)
		{
			if (placement == DataLabelAxisPlacement.none)
			{
				return 0;
			}

			var primaryAxisFarDirection = xAxisFarDirection(view) > 0;
			var definitionCalled = DataLabelAxisPlacement.invert == placement;

			var xor1 = xor(primaryAxisFarDirection, definitionCalled);
			if (xor1)
			{
				return -1;
			}

			return 1;
		}

		/// <summary>
		/// 返回PointView的数值相对于Axis Outline原点偏移位置的方向
		/// </summary>
		public static double yAxisFarDirection(IPointView pointView)
		{
			if (pointView is ICartesianPointView cPointView)
			{
				var cartesianPlotView = cPointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView();
				var valueStack = cPointView._getDisplayValue();
				double? value = null;
				if (valueStack != null)
				{
					if (cPointView._isRangePointView())
					{
						// Range points use the midpoint of value and previous, so 10 and 4 give 7.
						// Null parts are first turned into numbers by _toNonNullNumber.
						value = (_Utility._toNonNullNumber(valueStack.value) + _Utility._toNonNullNumber(valueStack.previous)) / 2;
					}
					else
					{
						value = valueStack.value;
					}
				}
				return cartesianPlotView._yAxisDirection(value);
			}
			// Non-cartesian points default to 1.
			return 1;
		}

		/// <summary>
		/// 返回PointView的数值相对于Axis Outline原点偏移位置的方向
		/// </summary>
		public static double xAxisFarDirection(IPointView pointView)
		{
			var plotView = pointView._getPlotView();
			if (plotView is ICartesianPlotView cartesianPlotView)
			{
				if (pointView is ICartesianPointView cartesianPointView)
				{
					return cartesianPlotView._xAxisDirection(cartesianPointView._getXPos());
				}
			}
			else if (plotView is IHierarchicalPlotView)
			{
				if (plotView is ISunburstPlotView)
				{
					return 1;
				}
			}

			// Every path that does not reach the cartesian x-axis query ends here with 1.
			return 1;
		}

		public static bool xor(bool a, bool b)
		{
			return a != b;
		}

		public static bool pointContains(IPointView pointview, IPoint pt)
		{
			// The hit test runs at z-level 0 with no prediction.
			return pointview._hitTest(pt, 0, null) != null;
		}
	}
}
