/*
 * Horizontal radial category view whose trackers sit on a donut region shifted back by both scroll
 * offsets. Two copies of the region get the same center shift. An area tracker takes both copies,
 * and a line tracker uses one copy's center, start angle and sweep angle with the unshifted scale
 * value. Any other tracker type yields null.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;

	/**
	 * @internal
	 */
	public class _HorizontalRadialCategoryValueView : _RadialCategoryValueView
	{
		public _HorizontalRadialCategoryValueView(DataValueType dimension, IAxisView? axisView, List<IPointView> pointViews, _DonutShape region, double scaleValue)
			: base(dimension, axisView, pointViews, region, scaleValue)
		{
		}

		protected override ITracker? _getTrackerWithOption(ITrackerOption option)
		{
			var region0 = (this._region.clone()) as _DonutShape;
			var scrollX = this._getScrollX();
			var region = (region0.clone()) as _DonutShape;
			var scrollY = this._getScrollY();
			if (scrollX != 0)
			{
				region0.center.x -= scrollX;
				region.center.x -= scrollX;
			}
			if (scrollY != 0)
			{
				region0.center.y -= scrollY;
				region.center.y -= scrollY;
			}

			if (option.type == TrackerType.Area)
			{
				return new _RadialTrackArea(option, region, region0);
			}
			else if (option.type == TrackerType.Line)
			{
				var scaleValue = this._scaleValue;
				return new _RadialTrackLine(option, region0.center.x, region0.center.y, scaleValue, region0.startAngle, region0.sweepAngle, region0);
			}
			else
			{
				return null;
			}
		}
	}
}
