// Copies kept out of the build, moved unchanged from S71200.DataVisualization.ChartTrackers.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Base for filled tracker areas; it supplies a default fill style that subclasses apply before
	/// the option's own style.
	/// </summary>
	public abstract class _TrackArea : _BaseTracker
	{
		private IStyle _defaultStyle;

		public _TrackArea(ITrackerOption option)
			: base(option)
		{
		}

		/// <summary>
		/// Built on the first call and cached per instance, so later draws reuse the same style
		/// object.
		/// </summary>
		protected IStyle _getDefaultStyle()
		{
			if ((_defaultStyle == null) ? true : false)
			{
				_defaultStyle = _StyleUtility._buildFillStyle(0.2, 16777215u);
			}
			return _defaultStyle;
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Draws one donut, _area, but hit-tests against another, _region, so the hit region need not
	/// match the drawn shape.
	/// </summary>
	public class _RadialTrackArea : _TrackArea
	{
		private readonly _DonutShape _region;

		private readonly _DonutShape _area;

		public _RadialTrackArea(ITrackerOption option, _DonutShape area, _DonutShape region)
			: base(option)
		{
			_region = region;
			_area = area;
		}

		/// <summary>
		/// The default fill is applied first and the option's style second, so settings from the
		/// option are applied last. Drawing happens between beginTransform and restoreTransform.
		/// </summary>
		public override void _drawTracker(IRender render)
		{
			ITrackerOption option = base.option;
			render.beginTransform();
			_StyleUtility._applyFillStyle(render, _getDefaultStyle());
			_OptionUtility._applyFillStyleFromStyleOption(render, option.style);
			render.drawDonut(_area.center.x, _area.center.y, _area.radius, _area.innerRadius, _area.startAngle, _area.sweepAngle);
			render.restoreTransform();
		}

		public override bool _contains(double x, double y)
		{
			IPoint point = DrawingFactory.buildPoint(x, y);
			return _ShapeUtil._shapeContainsPoint(_region, point);
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Straight tracker line whose hit test is rectangle containment rather than a shape test, so
	/// any point inside the region counts, not only points near the line.
	/// </summary>
	public class _CartesianTrackLine : _TrackLine
	{
		private readonly IPoint _start;

		private readonly IPoint _stop;

		private readonly IRectangle _region;

		public _CartesianTrackLine(ITrackerOption option, IPoint p1, IPoint p2, IRectangle region)
			: base(option)
		{
			_start = p1;
			_stop = p2;
			_region = region;
		}

		public override void _drawTracker(IRender render)
		{
			ITrackerOption option = base.option;
			render.beginTransform();
			_StyleUtility._applyStrokeStyle(render, _getDefaultStyle());
			_OptionUtility._applyLineStyleFromStyleOption(render, option.style);
			render.drawLine(_start.x, _start.y, _stop.x, _stop.y);
			render.restoreTransform();
		}

		public override bool _contains(double x, double y)
		{
			IPoint point = DrawingFactory.buildPoint(x, y);
			return _region.contains(point);
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Base for line trackers; like _TrackArea, it lazily builds and caches one default stroke
	/// style per instance.
	/// </summary>
	public abstract class _TrackLine : _BaseTracker
	{
		private IStyle _defaultStyle;

		public _TrackLine(ITrackerOption option)
			: base(option)
		{
		}

		protected IStyle _getDefaultStyle()
		{
			if ((_defaultStyle == null) ? true : false)
			{
				_defaultStyle = _StyleUtility._buildStrokeStyle(1.0, 16711680u, 1.0);
			}
			return _defaultStyle;
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Draws an arc as a donut whose inner and outer radii are equal, with fill set to none, so
	/// what shows comes from the stroke alone.
	/// </summary>
	public class _RadialTrackLine : _TrackLine
	{
		private readonly double _cx;

		private readonly double _cy;

		private readonly double _radius;

		private readonly double _startAngle;

		private readonly double _sweepAngle;

		private readonly _BaseShape _region;

		public _RadialTrackLine(ITrackerOption option, double cx, double cy, double radius, double startAngle, double sweep, _BaseShape region)
			: base(option)
		{
			_cx = cx;
			_cy = cy;
			_radius = radius;
			_startAngle = startAngle;
			_sweepAngle = sweep;
			_region = region;
		}

		public override void _drawTracker(IRender render)
		{
			ITrackerOption option = base.option;
			double radius = _radius;
			render.beginTransform();
			render.fill = _CssColor._none();
			_StyleUtility._applyStrokeStyle(render, _getDefaultStyle());
			_OptionUtility._applyLineStyleFromStyleOption(render, option.style);
			render.drawDonut(_cx, _cy, radius, radius, _startAngle, _sweepAngle);
			render.restoreTransform();
		}

		/// <summary>
		/// The hit test uses _region only; the center, radius and angles used for drawing play no
		/// part in it.
		/// </summary>
		public override bool _contains(double x, double y)
		{
			IPoint point = DrawingFactory.buildPoint(x, y);
			return _ShapeUtil._shapeContainsPoint(_region, point);
		}
	}
}

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Draws the same way as _CartesianTrackLine, except that the fill is cleared first.
	/// Hit-testing goes through a shape test on an arbitrary region instead of a rectangle.
	/// </summary>
	public class _TrackStraightLine : _TrackLine
	{
		private readonly IPoint _start;

		private readonly IPoint _stop;

		private readonly _BaseShape _region;

		public _TrackStraightLine(ITrackerOption option, IPoint p1, IPoint p2, _BaseShape region)
			: base(option)
		{
			_start = p1;
			_stop = p2;
			_region = region;
		}

		public override void _drawTracker(IRender render)
		{
			ITrackerOption option = base.option;
			render.beginTransform();
			render.fill = _CssColor._none();
			_StyleUtility._applyStrokeStyle(render, _getDefaultStyle());
			_OptionUtility._applyLineStyleFromStyleOption(render, option.style);
			render.drawLine(_start.x, _start.y, _stop.x, _stop.y);
			render.restoreTransform();
		}

		public override bool _contains(double x, double y)
		{
			IPoint point = DrawingFactory.buildPoint(x, y);
			return _ShapeUtil._shapeContainsPoint(_region, point);
		}
	}
}
