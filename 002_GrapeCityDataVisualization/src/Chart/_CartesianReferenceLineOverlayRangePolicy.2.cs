/*
 * Computes the value extent covered by a reference-line overlay's items, on X or Y depending on
 * which axis the overlay option targets. getOverlayRange walks every item view and skips values
 * outside the optional window for that axis. The remaining values are folded into a minimum and a
 * maximum, which are stored on the matching axis of a new range.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CartesianReferenceLineOverlayRangePolicy : IOverlayRangePolicy
	{
		private IReferenceLineCartesianOverlayView _overlayView;

		public _CartesianReferenceLineOverlayRangePolicy(IReferenceLineCartesianOverlayView overlayView)
		{
			this._overlayView = overlayView;
		}

		public IOverlayRange getOverlayRange(Nullable<double> startX = null, Nullable<double> endX = null, Nullable<double> startY = null, Nullable<double> endY = null)
		{
			Nullable<double> maxValue = null, minValue = null;
			var items = this._overlayView._itemViews();
			// Only the window bounds of the targeted axis are consulted; the other pair of
			// arguments is ignored.
			bool isXAxis = this._overlayView._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().axis == AxisType.X;
			foreach (var item in items)
			{
				Nullable<double> value = ((IReferenceLineCartesianOverlayItemView)item)._value();
				// A null item value bypasses both window checks.
				if ((isXAxis && value!=null)&&!this._isInRange(value.Value, startX, endX)) 
				{
					continue;
				}
				if ((!isXAxis && value!=null)&&!this._isInRange(value.Value, startY, endY))
				{
					continue;
				}
				if (maxValue==null)
				{
					maxValue = minValue = value;
				}
				else
				{
					maxValue = Math.max(maxValue, value);
					minValue = Math.min(minValue, value);
				}
			}
			_OverlayRange overlayRange = new _OverlayRange();
			// Only the targeted axis's pair is set; if no item passes the window, both values stay
			// null.
			if (isXAxis)
			{
				overlayRange.maxX = maxValue;
				overlayRange.minX = minValue;
			}
			else
			{
				overlayRange.maxY = maxValue;
				overlayRange.minY = minValue;
			}
			return overlayRange;
		}

		/// <summary>
		/// Bounds are inclusive and a null bound is open; for example, value 5 with start 5 and end
		/// null counts as in range.
		/// </summary>
		private bool _isInRange(double value,Nullable<double> start,Nullable<double> end)
		{
			if (start!=null && value<start)
			{
				return false;
			}
			if (end!=null && value>end)
			{
				return false;
			}
			return true;
		}
	}
}
