/*
 * Horizontal Cartesian category view that corrects hit tests and trackers for the horizontal
 * scroll offset. Hit tests move the incoming x forward into unscrolled coordinates before testing
 * the stored region. Trackers instead move a copy of the region and the scale value back by the
 * offset. A line option gives a vertical line at the scale value spanning the region's height, and
 * an area option covers the whole region.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;

	/**
	 * @internal
	 */
	public class _HorizontalCartesianCategoryValueView : _CartesianCategoryValueView
	{
		public override Orientation _orientation
		{
			get
			{
				return Orientation.Horizontal;
			}
		}
		public _HorizontalCartesianCategoryValueView(DataValueType dimension, IAxisView? axisView, List<IPointView> pointViews, _RectangleShape region, double scaleValue)
			: base(dimension, axisView, pointViews, region, scaleValue)
		{
		}

		public override bool _contains(double x, double y)
		{
			var scrollX = this._getScrollX();
			if (scrollX != 0)
			{
				x += scrollX;
			}
			return base._contains(x, y);
		}

		protected override ITracker? _getTrackerWithOption(ITrackerOption option)
		{
			var scaleValue = this._scaleValue;
			// With region left 100, scale value 150 and scroll 30, the tracker uses a left edge of
			// 70 and a line at x 120.
			var region = (this._region.clone()) as _RectangleShape;
			var scrollX = this._getScrollX();
			if (scrollX != 0)
			{
				region.leftTop.x -= scrollX;
				scaleValue -= scrollX;
			}
			var rect = DrawingFactory.buildRectangle(region.leftTop.x, region.leftTop.y, region.size.width, region.size.height);
			switch (option.type)
			{
				case TrackerType.Line:
					{
						var p0 = DrawingFactory.buildPoint(scaleValue, rect.top);
						var p1 = DrawingFactory.buildPoint(scaleValue, rect.bottom);
						return new _CartesianTrackLine(option, p0, p1, rect);
					}
				case TrackerType.Area:
					{
						var size = DrawingFactory.buildSize(rect.width, rect.height);
						var topLeft = DrawingFactory.buildPoint(rect.left, rect.top);
						return new _CartesianTrackArea(option, topLeft, size, rect);
					}
				default:
					return base._getTrackerWithOption(option);
			}
		}
	}
}
