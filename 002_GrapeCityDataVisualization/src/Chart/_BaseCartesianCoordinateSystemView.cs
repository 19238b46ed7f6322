/*
 * Holds the axis views of a two-axis plot area and drives them through the reset, layout, render
 * and hit-test passes. _attachAxisView creates axis views on demand: it finds the matching axis
 * definition for a plot and keeps one view per axis option, in either a horizontal or a vertical
 * list. During _layoutData the axes get their additionals and scales, the plots initialise against
 * them, and then _applyAxes lines up each axis's origin with the first axis view of the other
 * orientation. Rendering and hit testing go through two lazily built axes views, one per
 * orientation. Each layout pass rebuilds the scroll container owner when scrolling is possible.
 */
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart

{
	public abstract class _BaseCartesianCoordinateSystemView<TOwnerView>:_ScrollableCoordinateSystemView<TOwnerView, ICoordinateSystemDefinition, ICartesianPlotListView>, ICartesianCoordinateSystemView where TOwnerView:class, ILayoutView
	{
		/// <summary>
		/// Recreated on every _layoutContent call and disposed there and in dispose; it stays null
		/// when nothing can scroll.
		/// </summary>
		private IScrollableContainerOwner _scrollableContainerOwner = null;

		/// <summary>
		/// Axis views in attach order; _applyAxes treats the first entry as the major horizontal
		/// axis.
		/// </summary>
		private readonly List<IAxisView> _horizontalAxisViews;

		private readonly List<IAxisView> _verticalAxisViews;

		/// <summary>
		/// Built on first use by _horizontalAxesView and reused afterwards; the vertical field
		/// works the same way through _verticalAxesView.
		/// </summary>
		private IAxesView _horizontalAxes = null;

		private IAxesView _verticalAxes = null;

		private _BarExtension _barExtension2;

		/// <summary>
		/// Passed to the scroll container owner when it is created, so a change to either flag only
		/// takes effect at the next layout.
		/// </summary>
		protected bool _horizontalScrollbarVisible;

		protected bool _verticalScrollbarVisible;

		protected abstract ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy();

		public _BaseCartesianCoordinateSystemView(TOwnerView ownerView, ICoordinateSystemDefinition definition):base(ownerView, definition)
		{
			this._barExtension = null;
			this._horizontalAxisViews = new List<IAxisView>();
            this._verticalAxisViews = new List<IAxisView>();
			this._horizontalScrollbarVisible = true;
			this._verticalScrollbarVisible = true;
        }

		public _BarExtension _barExtension
		{
			get { return this._barExtension2; }
			set { this._barExtension2 = value; }
		}

		/// <summary>
		/// Returns the first attached horizontal axis view, or null when none has been attached
		/// yet.
		/// </summary>
		protected IAxisView _getMajorHorizontalAxisView()
		{
			var axisViews = this._getHorizontalAxisViews();

			if(axisViews.Count > 0)
			{
				return axisViews[0];
			}

			return null;
		}

		protected IAxisView _getMajorVerticalAxisView()
		{
			var axisViews = this._getVerticalAxisViews();

			if(axisViews.Count > 0)
			{
				return axisViews[0];
			}

			return null;
		}

		public IAxesView _horizontalAxesView()
		{
			if(this._horizontalAxes == null)
			{
				this._horizontalAxes = this._createAxesView(Orientation.Horizontal);
			}

			return this._horizontalAxes;
		}

		public IAxesView _verticalAxesView()
		{
			if(this._verticalAxes == null)
			{
				this._verticalAxes = this._createAxesView(Orientation.Vertical);
			}

			return this._verticalAxes;
		}

		protected ICoordinateSystemViewLayoutPolicy _getLayoutPolicy()
		{
			// Asks the built-in layout policy builders for a policy, passing the plot area's
			// plugins and the definition's plugin collection, and falls back to the subclass
			// default when they return none.
			var policy = _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection._defaultBuildInCoordinateSystemLayoutBuilderCollection()._coordinateSystemLayoutPolicy(this, this._definition._getPlotAreaOption().plugins, this._definition._pluginCollection);
			if(policy == null)
			{
				return this._createDefaultLayoutPolicy();
			}
			else
			{
				return policy;
			}
		}

		protected virtual IScrollableContainerOwner _createScrollableContainerOwner()
		{
			return new _CartesianCoordinateSystemScrollableContainerOwner<ICartesianCoordinateSystemView>(this, this._horizontalScrollbarVisible, this._verticalScrollbarVisible);

		}

		protected override ICartesianPlotListView _createPlotListView()
		{
			return new _CartesianPlotListView(this);
		}

		public virtual void _renderCartesianSystem(IRender render, IRenderContext context)
		{

		}

		protected override void _renderChildren(IRender render, IRenderContext context)
		{
			// In the label pass the plot list's cartesian rendering is skipped; in both passes the
			// axes are rendered before the base class children.
			if(context._renderLabel)
			{
				this._renderAxesViews(render, context);
				base._renderChildren(render, context);
			}else
			{
				this._plotListView._renderCartesianSystem(render, context);
				this._renderAxesViews(render, context);
				base._renderChildren(render, context);
			}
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

		protected void _applyInnerBorderStyle(IRender render)
		{
			_OptionUtility._copyLineStyleFromStyleOption(render, this._definition._getPlotAreaOption().innerPlotAreaStyle);
			// When the inner plot area style gives no stroke, the default style color is applied
			// so that a border is still drawn.
			if(render.stroke == null)
			{
				_StyleUtility._applyStroke(render, _CssColor._defaultStyleColor());
			}
		}
		protected virtual IAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
		{
			// Returns null when the definition exposes no axis view builder; _attachAxisView then
			// adds nothing to either list.
			var axisViewBuilder = axisDefinition.queryInterface("axisViewBuilder") as IAxisViewBuilder;
			if(axisViewBuilder != null)
			{
				return axisViewBuilder.buildAxisView(coordinateSystemView, axisDefinition);
			}

			return null;
		}
		protected IAxesView _createAxesView(Orientation axisOrientation)
		{
			return new _AxesView(this, axisOrientation);
		}

		public override void _resetData()
		{
			// Clears the bar cluster groups when a bar extension is found, then resets every
			// axis's data model so the next layout starts from the current data.
			var barExtension = _BarExtension._barExtension(this);
			if(barExtension != null)
			{
				barExtension._resetClusterGroups();
			}
			GrapeCity.DataVisualization.TypeScript.ArrayExtension.forEach(this._getHorizontalAxisViews(), a => a._resetAxisDataModel());
			GrapeCity.DataVisualization.TypeScript.ArrayExtension.forEach(this._getVerticalAxisViews(), a => a._resetAxisDataModel());
		}

		public override void _layoutData()
		{
			base._layoutData();

			// Order matters: additionals are applied first, then scales are created for all axes,
			// then each plot initialises its axes, and only then does _applyAxes run, because it
			// only acts on axes whose scale model has a scale.
			GrapeCity.DataVisualization.TypeScript.ArrayExtension.forEach(this._getHorizontalAxisViews(), a => this.addHorizontalAxisViewAddtionals(a));
			GrapeCity.DataVisualization.TypeScript.ArrayExtension.forEach(this._getVerticalAxisViews(), a => this.addVerticalAxisViewAddtionals(a));

			GrapeCity.DataVisualization.TypeScript.ArrayExtension.forEach(this._getHorizontalAxisViews(), a => a._createAxisScale());
			GrapeCity.DataVisualization.TypeScript.ArrayExtension.forEach(this._getVerticalAxisViews(), a => a._createAxisScale());

			foreach(var plot in this._getPlotViews())
			{
				// Each plot view here is expected to implement ICartesianPlotView.
				var cartesianPlot = plot as ICartesianPlotView;
				cartesianPlot._initAxis();
			}

			this._applyAxes();
		}

		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			base._layoutContent(render, rectangle, context);

			// The previous owner is disposed before a new one is created, so each layout pass has
			// at most one owner, built from the current scrollbar flags.
			if(this._scrollableContainerOwner != null)
			{
				this._scrollableContainerOwner.dispose();
				this._scrollableContainerOwner = null;
			}

			if(this._canScroll())
			{
				this._scrollableContainerOwner = this._createScrollableContainerOwner();
			}
		}

		protected IAxisDefinition _findAxisDefintion(List<IAxisDefinition> axisDefinitions, IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IAxisOption axisOption)
		{
			var name = plotDefinition._plotOption.name;
			var swapAxes = plotDefinition._plotConfigOption.swapAxes;

			// Example: an X axis option gives Horizontal, or Vertical when the plot swaps axes;
			// any other axis type gives the opposite orientation.
			var orientation = (swapAxes ? axisOption.type != GrapeCity.DataVisualization.Options.AxisType.X : axisOption.type == GrapeCity.DataVisualization.Options.AxisType.X) ? Orientation.Horizontal : Orientation.Vertical;

			// Keeps only the definitions built from this exact option object, compared by
			// reference.
			axisDefinitions = GrapeCity.DataVisualization.TypeScript.ArrayExtension.filter(axisDefinitions, a => (object)a._option == (object)axisOption);
			if(axisDefinitions.Count == 0)
			{
				return null;
			}

			// A single match is returned when its option lists the plot's name, or otherwise when
			// its orientation equals the one derived above; with several matches, orientation
			// alone decides.
			if(axisDefinitions.Count == 1)
			{
				var definition = GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(axisDefinitions, 0);
				var plots = definition._option.plots;
				if((plots != null) && (GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf(plots, name) >= 0))
				{
					return definition;
				}
				else if(definition._orientation == orientation)
				{
					return definition;
				}

				return null;
			}
			else
			{
				return _Utility._find(axisDefinitions, a => a._orientation == orientation);
			}
		}

		public IAxisView _attachAxisView(GrapeCity.DataVisualization.Options.IAxisOption axisOption, IPlotDefinition plotDefinition, bool? isForwardDirection = null)
		{
			var axisDefinition = this._findAxisDefintion(this._definition._axisDefinitions, plotDefinition, axisOption);
			if(axisDefinition == null)
			{
				return null;
			}

			// An existing view built from the same axis option is reused, so repeated calls for
			// several plots share one axis view.
			var attachedAxisViews = this._getAttachedAxisViews(axisDefinition, isForwardDirection);
			if(attachedAxisViews.Count > 0)
			{
				return attachedAxisViews[0];
			}

			var axisView = this._createAxisView(this, axisDefinition);
			if(axisView != null)
			{
				axisView._setIsForwardDirection(isForwardDirection);
				// The list is chosen by the definition's own orientation, not by the orientation
				// derived for the plot in _findAxisDefintion.
				if(axisDefinition._orientation == Orientation.Horizontal)
				{
					this._horizontalAxisViews.Add(axisView);
				}
				else
				{
					this._verticalAxisViews.Add(axisView);
				}
			}
			return axisView;
		}

		/// <summary>
		/// The base version ignores isForwardDirection and matches by option reference only; a
		/// definition with neither orientation yields an empty list.
		/// </summary>
		protected virtual List<IAxisView> _getAttachedAxisViews(IAxisDefinition axisDefinition, bool? isForwardDirection)
		{
			if(axisDefinition._orientation == Orientation.Horizontal)
			{
				return GrapeCity.DataVisualization.TypeScript.ArrayExtension.filter(this._getHorizontalAxisViews(), a => (object)a._getDefinition()._option == (object)axisDefinition._option);
			}else if(axisDefinition._orientation == Orientation.Vertical)
			{
				return GrapeCity.DataVisualization.TypeScript.ArrayExtension.filter(this._getVerticalAxisViews(), a => (object)a._getDefinition()._option == (object)axisDefinition._option);
			}

			return new List<IAxisView>();
		}

		/// <summary>
		/// Each horizontal axis that has a scale adjusts its origin against the first vertical axis
		/// view, and that vertical axis's scale domain is then adjusted with the horizontal axis's
		/// origin. The second loop does the same for vertical axes against the first horizontal
		/// axis view; nothing happens when the other orientation has no axis.
		/// </summary>
		protected void _applyAxes()
		{
			var majorHorizontalAxisView = this._getMajorHorizontalAxisView();
			var majorVerticalAxisView = this._getMajorVerticalAxisView();

			foreach(var currentHorizontalAxisView in  this._getHorizontalAxisViews())
			{
				if(currentHorizontalAxisView._scaleModel != null && currentHorizontalAxisView._scaleModel._hasScale())
				{
					if(majorVerticalAxisView != null)
					{
						currentHorizontalAxisView._adjustOrigin(majorVerticalAxisView._getDefinition()._option, majorVerticalAxisView);
						var scale = new List<double?>(){ currentHorizontalAxisView._getDefinition()._option.origin };
						majorVerticalAxisView._scaleModel._adjustScaleDomain(majorVerticalAxisView._getDefinition()._option, scale);
					}
				}
			}

			foreach(var currentVerticalAxisView in this._getVerticalAxisViews())
			{
				if(currentVerticalAxisView._scaleModel != null && currentVerticalAxisView._scaleModel._hasScale())
				{
					if(majorHorizontalAxisView != null)
					{
						currentVerticalAxisView._adjustOrigin(majorHorizontalAxisView._getDefinition()._option, majorHorizontalAxisView);
						var originArray = new List<double?>(){ currentVerticalAxisView._getDefinition()._option.origin };
						majorHorizontalAxisView._scaleModel._adjustScaleDomain(majorHorizontalAxisView._getDefinition()._option, originArray);
					}
				}
			}
		}

		/// <summary>
		/// True when the plot list or either axes view reports that it can scroll; _layoutContent
		/// uses this to decide whether to create a scroll container owner.
		/// </summary>
		public bool _canScroll()
		{
			if(this._plotListView._canScroll())
			{
				return true;
			}

			var horizontalAxisViews = this._horizontalAxesView();
			var verticalAxisViews = this._verticalAxesView();
			if(horizontalAxisViews._canScroll() || verticalAxisViews._canScroll())
			{
				return true;
			}

			return false;
		}

		public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			// Views on other z levels are skipped; within this level the base children take
			// precedence over vertical axes, which take precedence over horizontal axes.
			if(this._zLevel != currentZLevel)
			{
				return null;
			}

			var result = base._hitTest(point, currentZLevel, prediction);
			if(result != null)
			{
				return result;
			}
			
			result = this._verticalAxesView()._hitTest(point, currentZLevel, prediction);
			if(result != null)
			{
				return result;
			}

			result = this._horizontalAxesView()._hitTest(point, currentZLevel, prediction);
			if(result != null)
			{
				return result;
			}

			return null;
		}

		/// <summary>
		/// Returns the field itself, so callers that add to the list change this view's axes.
		/// </summary>
		public List<IAxisView> _getHorizontalAxisViews()
		{
			return this._horizontalAxisViews;
		}

		public List<IAxisView> _getVerticalAxisViews()
		{
			return this._verticalAxisViews;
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
		/// Also releases the scroll container owner left over from the last layout.
		/// </summary>
		public override void dispose()
		{
			base.dispose();

			if(this._scrollableContainerOwner != null)
			{
				this._scrollableContainerOwner.dispose();
				this._scrollableContainerOwner = null;
			}
		}

		/// <summary>
		/// Visits the horizontal axis views first, and skips the vertical ones when the context was
		/// cancelled during that first pass.
		/// </summary>
		public void _traverseAxisView<TContext>(ITraverseCallbackWithContext<IAxisView, TContext> callback, TContext context) where TContext:class, ITraverseContext
		{
			_TraverseUtility._traverseArrayWithTraverseContext(callback, this._getHorizontalAxisViews(), context, false);

			if(context != null)
			{
				if(context._cancel)
				{
					return;
				}
			}

			_TraverseUtility._traverseArrayWithTraverseContext(callback, this._getVerticalAxisViews(), context, false);
		}

		public double _getScrollX()
		{
			return this._horizontalAxesView()._getScrollX();
		}

		public double _getScrollY()
		{
			return this._verticalAxesView()._getScrollY();
		}

		/// <summary>
		/// Applies the built-in axis additionals to one axis, passing all horizontal axis views and
		/// the config option's plugins along with it.
		/// </summary>
		private void addHorizontalAxisViewAddtionals(IAxisView axis)
		{
			_BuildInAxisAddtionalCollection._buildInAxisAddtionals()._applyAxisViewAddtional(axis, this._getHorizontalAxisViews(), this._definition._getDvConfigOption().plugins, this._definition._pluginCollection);
		}

		private void addVerticalAxisViewAddtionals(IAxisView axis)
		{
			_BuildInAxisAddtionalCollection._buildInAxisAddtionals()._applyAxisViewAddtional(axis, this._getVerticalAxisViews(), this._definition._getDvConfigOption().plugins, this._definition._pluginCollection);
		}
	}
}
