/*
 * Models one axis category as a hit-testable element that stores the category value, the points in
 * that category, a screen region and a scale value, and answers containment by testing a point
 * against the region. Trackers come from the parent axis definition's tracker options, one for
 * each option that a subclass turns into a tracker; this base turns none into one. Subclasses
 * shift hit tests and trackers by the coordinate system's scroll offset. _layout replaces the
 * region after construction, and queryInterface exposes the view under three interface names.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	/**
	 * @internal
	 */
	public abstract class _CategoryValueView : ICategoryValueView
	{
		private readonly IAxisView? axisView;
		private double tick = 0;
		protected _BaseShape _region;
		protected readonly double _scaleValue;
		public _CategoryValueView(DataValueType categoryValue, IAxisView? axisView, List<IPointView> pointViews, _BaseShape region, double scaleValue)
		{
			this.type = ElementType.Axis;
			this._pointViews = pointViews;
			this.value = categoryValue;
			this.axisView = axisView;
			this._region = region;
			this._scaleValue = scaleValue;
		}
		public ElementType type { get; private set; }

		public List<IPointView> _pointViews { get; private set; }

		public bool contains(IPoint point)
		{
			return this._contains(point.x, point.y);
		}

		public void _layout(_BaseShape region)
		{
			this._region = region;
		}

		public IViewModel? parent
		{
			get
			{
				return this.axisView;
			}
		}

		public double _getTick()
		{
			return this.tick;
		}

		public void _setTick(double value)
		{
			this.tick = value;
		}

		protected List<ITrackerOption> _trackersOption()
		{
			// With no axis view, or no trackers configured, an empty list comes back, so _tracker
			// then yields an empty list too.
			return this.axisView?._getDefinition()._option.trackers ?? new List<ITrackerOption>();
		}

		protected IPlotConfigTooltipOption? _tooltipOption()
		{
			return this.axisView?._getDefinition()._option.tooltip;
		}

		public virtual Orientation _orientation
		{
			get
			{
				return Orientation.Horizontal;
			}
		}

		public ITooltipContent? _tooltipContent()
		{
			return null;
		}

		public List<ITracker> _tracker()
		{
			var list = new List<ITracker>();
			foreach (var option in this._trackersOption())
			{
				var tracker = this._getTrackerWithOption(option);
				if (tracker != null)
				{
					list.push(tracker);
				}
			}
			return list;
		}

		protected virtual ITracker? _getTrackerWithOption(ITrackerOption option)
		{
			return null;
		}

		protected double _getScrollX()
		{
			// The axis view must be set before this is called; a coordinate system that does not
			// scroll gives an offset of 0.
			return (this.axisView!._getCoordinateSystemView() as IWithScrolling)?._getScrollX() ?? 0;
		}
		protected double _getScrollY()
		{
			return (this.axisView!._getCoordinateSystemView() as IWithScrolling)?._getScrollY() ?? 0;
		}

		public virtual bool _contains(double x, double y)
		{
			var p = DrawingFactory.buildPoint(x, y);
			return _ShapeUtil._shapeContainsPoint(this._region, p);
		}

		public DataValueType value { get; private set; }

		public List<IPointModel> points
		{
			get
			{
				// Point views that are not also point models are dropped.
				return this._pointViews.map(a => (a is IPointModel) ? a as IPointModel : null).filter(a => a != null);
			}
		}

		public IQueryInterface? queryInterface(string name)
		{
			if (name == nameof(ICategoryValueView) || name == nameof(ICategoryValueModel) || name == nameof(IShowTooltipModel))
			{
				return this;
			}
			return null;
		}
	}
}
