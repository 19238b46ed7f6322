/*
 * Base view for a Cartesian coordinate system. It keeps separate lists of horizontal and vertical
 * axis views, which are created on demand as plots attach to axis options, and it drives those
 * views through data reset, layout, rendering, hit testing and scrolling. During `_layoutData` the
 * base layout runs first. Then axis additionals are applied, axis scales are built and each plot
 * initializes its axes, and finally `_applyAxes` reconciles origins against the first axis of the
 * other orientation. The two axes views are created lazily and shared, and the scrollable
 * container owner is rebuilt after every content layout.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseCartesianCoordinateSystemView : _ScrollableCoordinateSystemView<ILayoutView, ICoordinateSystemDefinition, ICartesianPlotListView>, ICartesianCoordinateSystemView, ICoordinateSystemView, IView, IQueryInterface, IIdentityView, IRectangleLayoutView, IDisposable, IModel, IWithAxisViewTraversal
	{
		/// <summary>
		/// Null unless the last `_layoutContent` found that scrolling was possible. It is disposed
		/// and replaced on every relayout, and disposed again in `dispose`.
		/// </summary>
		private IScrollableContainerOwner _scrollableContainerOwner;

		protected abstract ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy();

		/// <summary>
		/// Filled only by `_attachAxisView` and routed by the definition's orientation. The first
		/// entry of each list serves as the major axis for `_applyAxes`.
		/// </summary>
		private readonly List<IAxisView> _axisViewsHorizontal = new List<IAxisView>();
		private readonly List<IAxisView> _axisViewsVertical = new List<IAxisView>();

		/// <summary>
		/// Both start as true in the constructor and are handed to the scrollable container owner
		/// whenever a new one is created.
		/// </summary>
		protected bool _horizontalScrollbarVisible;
		protected bool _verticalScrollbarVisible;

		public _BaseCartesianCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition)
			: base(ownerView, coordinateSystemDefinition)
		{
			_barExtension = null;
			_horizontalScrollbarVisible = true;
			_verticalScrollbarVisible = true;
		}

		public _BarExtension _barExtension { get; set; }

		/// <summary>
		/// Returns the first attached horizontal axis view, or null while none has been attached
		/// yet, so callers such as `_applyAxes` must handle null.
		/// </summary>
		protected IAxisView _getMajorHorizontalAxisView()
		{
			var axisViews = this._getHorizontalAxisViews();

			if (axisViews.Count > 0)
			{
				return axisViews.get(0);
			}

			return null;
		}

		protected IAxisView _getMajorVerticalAxisView()
		{
			var axisViews = this._getVerticalAxisViews();

			if (axisViews.Count > 0)
			{
				return axisViews.get(0);
			}

			return null;
		}

		private IAxesView _axesViewHorizontal;

		/// <summary>
		/// The first call creates and caches the axes view, so rendering, hit testing and scroll
		/// checks all share one instance per orientation.
		/// </summary>
		public IAxesView _horizontalAxesView()
		{
			if (this._axesViewHorizontal == null)
			{
				this._axesViewHorizontal = this._createAxesView(Orientation.Horizontal);
			}

			return this._axesViewHorizontal;
		}

		private IAxesView _axesViewVertical;

		public IAxesView _verticalAxesView()
		{
			if (this._axesViewVertical == null)
			{
				this._axesViewVertical = this._createAxesView(Orientation.Vertical);
			}

			return this._axesViewVertical;
		}

		/// <summary>
		/// Asks the built-in builder collection for a policy, using the plot area plugins and the
		/// definition's plugin collection. The subclass default is used only when no builder
		/// returns a policy.
		/// </summary>
		protected ICoordinateSystemViewLayoutPolicy _getLayoutPolicy()
		{
			var policy = _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection._defaultBuildInCoordinateSystemLayoutBuilderCollection()
				._coordinateSystemLayoutPolicy(this, this._definition._getPlotAreaOption().plugins, this._definition._pluginCollection);

			if (policy == null)
			{
				return this._createDefaultLayoutPolicy();
			}

			return policy;
		}

		protected virtual IScrollableContainerOwner _createScrollableContainerOwner()
		{
			return new _CartesianCoordinateSystemScrollableContainerOwner<ICartesianCoordinateSystemView>(
				this, this._horizontalScrollbarVisible, this._verticalScrollbarVisible);
		}

		protected override ICartesianPlotListView _createPlotListView()
		{
			return new _CartesianPlotListView(this);
		}

		public virtual void _renderCartesianSystem(IRender render, IRenderContext context)
		{

		}

		/// <summary>
		/// The plot list's Cartesian system is rendered only when the context is not in the label
		/// pass. The axes views are rendered in every pass, ahead of the base children.
		/// </summary>
		protected override void _renderChildren(IRender render, IRenderContext context)
		{
			if (!context._renderLabel)
			{
				this._plotListView._renderCartesianSystem(render, context);
			}

			this._renderAxesViews(render, context);
			base._renderChildren(render, context);
		}

		protected void _renderAxesViews(IRender render, IRenderContext context)
		{
			this._horizontalAxesView()._render(render, context);
			this._verticalAxesView()._render(render, context);
		}

		protected void _applyInnerFillStyle(IRender render)
		{
			_OptionUtility._copyFillStyleFromStyleOption(render, this._definition._getPlotAreaOption().innerPlotAreaStyle);
		}

		/// <summary>
		/// If the inner plot area style leaves the stroke null, the default style color is applied,
		/// so the inner border always gets a stroke.
		/// </summary>
		protected void _applyInnerBorderStyle(IRender render)
		{
			_OptionUtility._copyLineStyleFromStyleOption(render, this._definition._getPlotAreaOption().innerPlotAreaStyle);

			if (render.stroke == null)
			{
				_StyleUtility._applyStroke(render, _CssColor._defaultStyleColor());
			}
		}

		/// <summary>
		/// Returns null when the axis definition exposes no `IAxisViewBuilder`; `_attachAxisView`
		/// then adds nothing to either list.
		/// </summary>
		protected virtual IAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
		{
			var builder = axisDefinition.queryInterface("IAxisViewBuilder") as IAxisViewBuilder;

			if (builder != null)
			{
				return builder.buildAxisView(coordinateSystemView, axisDefinition);
			}

			return null;
		}

		protected IAxesView _createAxesView(Orientation axisOrientation)
		{
			return new _AxesView(this, axisOrientation);
		}

		/// <summary>
		/// Clears the bar extension's cluster groups, when one exists, and resets each axis view's
		/// data model before the next layout.
		/// </summary>
		public override void _resetData()
		{
			var barExtension = _BarExtension._barExtension(this);

			if (barExtension != null)
			{
				barExtension._resetClusterGroups();
			}

			this._getHorizontalAxisViews().forEach(_ => _._resetAxisDataModel());
			this._getVerticalAxisViews().forEach(_ => _._resetAxisDataModel());
		}

		/// <summary>
		/// The order is required. Additionals get the full sibling list before any scale exists,
		/// scales are created before plots call `_initAxis`, and `_applyAxes` skips any axis that
		/// still has no scale.
		/// </summary>
		public override void _layoutData()
		{
			base._layoutData();

			this._getHorizontalAxisViews().forEach(_ => this._initAxisAddtionals(_, this._getHorizontalAxisViews()));
			this._getVerticalAxisViews().forEach((_) => this._initAxisAddtionals(_, this._getVerticalAxisViews()));

			this._getHorizontalAxisViews().forEach((_) => _._createAxisScale());
			this._getVerticalAxisViews().forEach((_) => _._createAxisScale());

			var plots = this._getPlotViews();

			// Each plot view here is expected to be an `ICartesianPlotView`, since the result of
			// the `as` cast is used directly.
			for (var i = 0; i < plots.Count; i++)
			{
				(plots[i] as ICartesianPlotView)._initAxis();
			}

			this._applyAxes();
		}

		private void _initAxisAddtionals(IAxisView axisView, List<IAxisView> axisViews)
		{
			_BuildInAxisAddtionalCollection._buildInAxisAddtionals()._applyAxisViewAddtional(
				axisView, axisViews, this._definition._getDvConfigOption().plugins, this._definition._pluginCollection);
		}

		/// <summary>
		/// The previous owner is always disposed first. A new one is built only when the plots and
		/// at least one axes view can scroll, so otherwise the field stays null.
		/// </summary>
		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			base._layoutContent(render, rectangle, context);

			if (this._scrollableContainerOwner != null)
			{
				this._scrollableContainerOwner.dispose();
				this._scrollableContainerOwner = null;
			}

			if (this._canScroll())
			{
				this._scrollableContainerOwner = this._createScrollableContainerOwner();
			}
		}

		/// <summary>
		/// With `swapAxes`, an X option maps to Vertical and any other type to Horizontal; without
		/// `swapAxes`, X maps to Horizontal. Only definitions whose option is the same instance as
		/// `axisOption` count. A single match is returned if its option's `plots` list contains the
		/// plot name or its orientation equals the computed one. With several matches, one with the
		/// computed orientation is chosen. Example: `swapAxes` is true and the type is X, so the
		/// orientation is Vertical; a lone Horizontal definition that does not name the plot yields
		/// null.
		/// </summary>
		protected IAxisDefinition _findAxisDefintion(
			List<IAxisDefinition> axisDefinitions,
			IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IAxisOption axisOption)
		{
			var swapAxes = plotDefinition._plotConfigOption.swapAxes;

			var type = axisOption.type;

			var actualOrientation = swapAxes
				? (type == AxisType.X ? Orientation.Vertical : Orientation.Horizontal)
				: (type == AxisType.X ? Orientation.Horizontal : Orientation.Vertical);

			axisDefinitions = axisDefinitions.filter(a => object.ReferenceEquals(a._option, axisOption));

			if (axisDefinitions.Count == 0)
			{
				return null;
			}

			if (axisDefinitions.Count == 1)
			{
				var axisDefinition = axisDefinitions.get(0);

				var plots = axisDefinition._option.plots;

				if (plots != null)
				{
					var name = plotDefinition._plotOption.name;

					if (plots.indexOf(name) >= 0)
					{
						return axisDefinition;
					}
				}

				if (axisDefinition._orientation == actualOrientation)
				{
					return axisDefinition;
				}

				return null;
			}

			return _Utility._find<IAxisDefinition>(axisDefinitions, a => a._orientation == actualOrientation);
		}

		/// <summary>
		/// Returns null if no definition matches. Otherwise it reuses the first view already
		/// attached for that definition's option, or it builds a new view, sets its direction and
		/// files it by orientation. The base lookup ignores `isForwardDirection`, so a later call
		/// with a different direction gets the existing view.
		/// </summary>
		public IAxisView _attachAxisView(IAxisOption axisOption, IPlotDefinition plotDefinition, bool? isForwardDirection = null)
		{
			var axisDefinition = this._findAxisDefintion(this._definition._axisDefinitions, plotDefinition, axisOption);
			if(axisDefinition == null)
			{
				return null;
			}

			var attachedAxisViews = this._getAttachedAxisViews(axisDefinition, isForwardDirection);
			if(attachedAxisViews.Count > 0)
			{
				return attachedAxisViews[0];
			}

			var axisView = this._createAxisView(this, axisDefinition);
			if(axisView != null)
			{
				axisView._setIsForwardDirection(isForwardDirection);
				if(axisDefinition._orientation == Orientation.Horizontal)
				{
					this._axisViewsHorizontal.Add(axisView);
				}
				else
				{
					this._axisViewsVertical.Add(axisView);
				}
			}
			return axisView;
		}

		/// <summary>
		/// Matches views whose definition option equals the given definition's option.
		/// `isForwardDirection` is unused in this base version.
		/// </summary>
		protected virtual List<IAxisView> _getAttachedAxisViews(IAxisDefinition axisDefinition, bool? isForwardDirection)
		{
			List<IAxisView> axisViews;

			if (axisDefinition._orientation == Orientation.Horizontal)
			{
				axisViews = this._getHorizontalAxisViews().filter(x => x._getDefinition()._option == axisDefinition._option);
			}
			else if (axisDefinition._orientation == Orientation.Vertical)
			{
				axisViews = this._getVerticalAxisViews().filter(x => x._getDefinition()._option == axisDefinition._option);
			}
			else
			{
				axisViews = new List<IAxisView>();
			}

			return axisViews;
		}

		/// <summary>
		/// For each horizontal axis that has a scale, its origin is adjusted against the major
		/// vertical axis. That vertical axis's domain is then adjusted using the horizontal axis's
		/// configured origin. The vertical loop mirrors this against the major horizontal axis.
		/// Nothing happens for an orientation whose counterpart list is empty.
		/// </summary>
		protected void _applyAxes()
		{
			IAxisView majorHorizontalAxis = this._getMajorHorizontalAxisView();
			IAxisView majorVerticalAxis = this._getMajorVerticalAxisView();

			foreach (var axis in this._getHorizontalAxisViews())
			{
				if (!axis._scaleModel._hasScale())
				{
					continue;
				}

				if (majorVerticalAxis != null)
				{
					var origins = new List<double?>()
					{
						axis._getDefinition()._option.origin
					};

					axis._adjustOrigin(majorVerticalAxis._getDefinition()._option, majorVerticalAxis);

					majorVerticalAxis._scaleModel._adjustScaleDomain(majorVerticalAxis._getDefinition()._option, origins);
				}
			}

			foreach (var axis in this._getVerticalAxisViews())
			{
				if (!axis._scaleModel._hasScale())
				{
					continue;
				}

				if (majorHorizontalAxis != null)
				{
					axis._adjustOrigin(majorHorizontalAxis._getDefinition()._option, majorHorizontalAxis);
					var origins = new List<double?>()
					{
						axis._getDefinition()._option.origin
					};

					majorHorizontalAxis._scaleModel._adjustScaleDomain(majorHorizontalAxis._getDefinition()._option, origins);
				}
			}
		}

		/// <summary>
		/// True only when the plot list allows scrolling and at least one of the two axes views can
		/// scroll.
		/// </summary>
		public bool _canScroll()
		{
			if (!this._plotListView._canScroll())
			{
				return false;
			}

			var horizontalAxesView = this._horizontalAxesView();
			var verticalAxesView = this._verticalAxesView();

			if (horizontalAxesView._canScroll() || verticalAxesView._canScroll())
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Responds only at this view's own z level. It tries the base children first, then the
		/// vertical axes, then the horizontal axes, and returns the first non-null hit.
		/// </summary>
		public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			if (this._zLevel != currentZLevel)
			{
				return null;
			}

			var result = base._hitTest(point, currentZLevel, prediction);

			if (result != null)
			{
				return result;
			}

			result = this._verticalAxesView()._hitTest(point, currentZLevel, prediction);

			if (result != null)
			{
				return result;
			}

			result = this._horizontalAxesView()._hitTest(point, currentZLevel, prediction);

			if (result != null)
			{
				return result;
			}

			return null;
		}

		public List<IAxisView> _getHorizontalAxisViews()
		{
			return this._axisViewsHorizontal;
		}

		public List<IAxisView> _getVerticalAxisViews()
		{
			return this._axisViewsVertical;
		}

		public GrapeCity.DataVisualization.Options.ISizeOption _innerMinSize()
		{
			return this._definition._getPlotAreaOption().innerMinSize;
		}

		public bool _horizontalCanScroll()
		{
			return this._horizontalAxesView()._canScroll();
		}

		public bool _verticalCanScroll()
		{
			return this._verticalAxesView()._canScroll();
		}

		/// <summary>
		/// The base is disposed before the scrollable container owner, which is then cleared so a
		/// second `dispose` does nothing to it.
		/// </summary>
		public override void dispose()
		{
			base.dispose();

			if (this._scrollableContainerOwner != null)
			{
				this._scrollableContainerOwner.dispose();
				this._scrollableContainerOwner = null;
			}
		}

		/// <summary>
		/// Visits horizontal axis views, then vertical ones. A cancel set on the context during the
		/// first pass skips the vertical pass, while a null context never cancels.
		/// </summary>
		public void _traverseAxisView<TContext>(ITraverseCallbackWithContext<IAxisView, TContext> callback, TContext context)
			where TContext : class, ITraverseContext
		{
			_TraverseUtility._traverseArrayWithTraverseContext<IAxisView, IAxisView, TContext>(callback, this._getHorizontalAxisViews(), context, false);

			if (context != null)
			{
				if (context._cancel)
				{
					return;
				}
			}

			_TraverseUtility._traverseArrayWithTraverseContext<IAxisView, IAxisView, TContext>(callback, this._getVerticalAxisViews(), context, false);
		}
	}
}
