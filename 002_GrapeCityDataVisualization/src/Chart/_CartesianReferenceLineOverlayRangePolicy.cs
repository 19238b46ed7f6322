/*
 * Computes the data range spanned by reference-line overlay items. It keeps only items whose value
 * falls within the given bounds on the line's axis. It reports the min and max on Y for Y-axis
 * lines and on X otherwise.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianReferenceLineOverlayRangePolicy : IOverlayRangePolicy
    {
		private readonly IReferenceLineCartesianOverlayView _overlayView;
		
		public IOverlayRange getOverlayRange(double? startX = null, double? endX = null, double? startY = null, double? endY = null)
		{
			double? maxValue = null;
			double? minValue = null;
			List<ICartesianOverlayItemView> itemViews = _overlayView._itemViews();
			// Y-axis reference lines are horizontal, so their values are filtered by the Y bounds
			// and reported as minY/maxY.
			bool isHorizontal = _overlayView._getReferenceLineOverlayOption().axis == Options.AxisType.Y;
			foreach (ICartesianOverlayItemView temp in itemViews)
			{
				IReferenceLineCartesianOverlayItemView item = (IReferenceLineCartesianOverlayItemView)temp;
				double? value = item._value();
				// Example: values 2, 5, 9 with startX 3 and endX 10 drop 2 and yield minX 5, maxX
				// 9.
				if (!isHorizontal && value != null && !_check(value.Value, startX, endX))
				{
					continue;
				}
				if (isHorizontal && value != null && !_check(value.Value, startY, endY))
				{
					continue;
				}
				if (maxValue == null)
				{
					maxValue = minValue = value;
				}
				else
				{
					maxValue = Math.max(maxValue, value);
					minValue = Math.min(minValue, value);

				}
			}
			if (isHorizontal)
			{
				return new _OverlayRange() { maxY = maxValue, minY = minValue };
			}
			return new _OverlayRange() { maxX = maxValue, minX = minValue };
		}

		public _CartesianReferenceLineOverlayRangePolicy(IReferenceLineCartesianOverlayView overlayView)
        {
			this._overlayView = overlayView;
        }

		/// <summary>
		/// Inclusive range test: a is rejected only if it is below b or above c, and a null bound
		/// leaves that side open, so a 3 with b 3 passes.
		/// </summary>
		private bool _check(double a, double? b, double? c)
		{
			if ((b != null && a < b.Value) || (c != null && a > c.Value))
			{
				return false;
			}
			return true;
		}
	}
}
