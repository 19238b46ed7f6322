/*
 * Draws a tracker as a filled rectangle at a stored location and size, and answers hit tests
 * against a separately stored region. Because of this split, the painted area and the area that
 * counts as a hit can differ.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CartesianTrackArea : _TrackArea
	{
		private readonly IPoint _location;

		private readonly ISize _size;

		/// <summary>
		/// Only the hit test reads this; drawing uses _location and _size instead.
		/// </summary>
		private readonly IRectangle _region;

		public _CartesianTrackArea(ITrackerOption option, IPoint location, ISize size, IRectangle region)
			: base(option)
		{
			_location = location;
			_size = size;
			_region = region;
		}

		public override void _drawTracker(IRender render)
		{
			ITrackerOption option = base.option;
			render.beginTransform();
			_StyleUtility._applyFillStyle(render, _getDefaultStyle());
			// The option's fill style is applied after the default fill style. Both are applied
			// after beginTransform, so restoreTransform can undo them.
			_OptionUtility._applyFillStyleFromStyleOption(render, option.style);
			render.drawRect(_location.x, _location.y, _size.width, _size.height);
			render.restoreTransform();
		}

		public override bool _contains(double x, double y)
		{
			IPoint location = DrawingFactory.buildPoint(x, y);
			return _containsLocation(location);
		}

		public bool _containsLocation(IPoint point)
		{
			return _region.contains(point);
		}
	}
}
