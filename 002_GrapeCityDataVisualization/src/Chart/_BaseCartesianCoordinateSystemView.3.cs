/*
 * Base view for a Cartesian chart coordinate system: it holds the horizontal and vertical axis
 * view lists, creates one axes view per orientation on first use, and runs data reset, layout,
 * rendering, hit testing and scrolling across them. Data layout runs the base layout first, then
 * applies built-in axis additions, creates axis scales, lets each plot view initialize its axes,
 * and finally reconciles each axis's origin with the first axis of the other orientation. Content
 * layout rebuilds the scrollable container owner on each pass, and only when scrolling is
 * possible. Rendering draws the plots (except on label passes), then both axes views, then the
 * base children.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Contract for a view with separate horizontal and vertical axis sets, exposing their axes
    /// views, their axis view lists, the plot area's inner minimum size and whether each direction
    /// can scroll.
    /// </summary>
    public interface ICartesianCoordinateSystemView : ICoordinateSystemView, IWithAxisViewTraversal, IWithScrolling
    {
        IAxesView _horizontalAxesView();
        IAxesView _verticalAxesView();
        List<IAxisView> _getHorizontalAxisViews();
        List<IAxisView> _getVerticalAxisViews();

        ISizeOption _innerMinSize();

        bool _horizontalCanScroll();
        bool _verticalCanScroll();
    }

    public abstract class _BaseCartesianCoordinateSystemView<TOwnerView> : _ScrollableCoordinateSystemView<TOwnerView, ICoordinateSystemDefinition, ICartesianPlotListView>, ICartesianCoordinateSystemView where TOwnerView : class, ILayoutView
    {

        /// <summary>
        /// Created in _layoutContent only when _canScroll is true, and disposed before being
        /// replaced there and in dispose, so at most one owner exists at a time.
        /// </summary>
        private IScrollableContainerOwner _scrollableContainerOwner = null;
        /// <summary>
        /// The first entry of each list is treated as the major axis of that orientation by
        /// _applyAxes; the getters return these lists themselves, not copies.
        /// </summary>
        private List<IAxisView> _axisViewsH = new List<IAxisView>();
        private List<IAxisView> _axisViewsV = new List<IAxisView>();
        /// <summary>
        /// Null until the matching accessor first runs, which then creates and keeps one axes view
        /// per orientation.
        /// </summary>
        private IAxesView _axesViewH = null;
        private IAxesView _axesViewV = null;
        private _BarExtension __barExtension = null;
        /// <summary>
        /// Read only when the scrollable container owner is created, so a change takes effect at
        /// the next content layout.
        /// </summary>
        protected bool _horizontalScrollbarVisible = true, _verticalScrollbarVisible = true;

        /// <summary>
        /// Fallback used by _getLayoutPolicy when no built-in layout policy applies to this view.
        /// </summary>
        protected abstract ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy();
        public _BaseCartesianCoordinateSystemView(TOwnerView ownerView, ICoordinateSystemDefinition definition) : base(ownerView, definition)
        {
            this._barExtension = null;
        }

        public _BarExtension _barExtension { get => __barExtension; set => __barExtension = value; }

        /// <summary>
        /// Returns the first horizontal axis view, or null when there are none; _applyAxes uses it
        /// as the reference for vertical axes.
        /// </summary>
        protected IAxisView  _getMajorHorizontalAxisView()
        {
            var axisViews = this._getHorizontalAxisViews();
            if (axisViews.Count > 0)
            {
                return axisViews.get(0);
            }
            return null;
        }

        /// <summary>
        /// Returns the first vertical axis view, or null when there are none; _applyAxes uses it as
        /// the reference for horizontal axes.
        /// </summary>
        protected IAxisView _getMajorVerticalAxisView()
        {
            var axisViews = this._getVerticalAxisViews();
            if (axisViews.Count > 0)
            {
                return axisViews.get(0);
            }
            return null;
        }

        public IAxesView _horizontalAxesView()
        {
            if(this._axesViewH == null)
            {
                this._axesViewH = this._createAxesView(Orientation.Horizontal);
            }
            return this._axesViewH;
        }

        public IAxesView _verticalAxesView()
        {
            if (this._axesViewV == null)
            {
                this._axesViewV = this._createAxesView(Orientation.Vertical);
            }
            return this._axesViewV;
        }

        /// <summary>
        /// Asks the built-in policy builders for a policy based on the plot area's plugins and the
        /// definition's plugin collection, and falls back to the subclass default when they return
        /// null.
        /// </summary>
        protected ICoordinateSystemViewLayoutPolicy _getLayoutPolicy()
        {
            var layoutPolicy = _BuildInCoordinateSystemViewLayoutPolicyBuilderCollection._defaultBuildInCoordinateSystemLayoutBuilderCollection()._coordinateSystemLayoutPolicy(this, this._definition._getPlotAreaOption().plugins, this._definition._pluginCollection);

            if (layoutPolicy == null)
            {
                return this._createDefaultLayoutPolicy();
            }
            return layoutPolicy;
        }

        protected virtual IScrollableContainerOwner _createScrollableContainerOwner()
        {
            // The current scrollbar visibility flags are passed at construction time.
            return new _CartesianCoordinateSystemScrollableContainerOwner<ICartesianCoordinateSystemView>(this, this._horizontalScrollbarVisible, this._verticalScrollbarVisible);
        }

        protected override ICartesianPlotListView _createPlotListView()
        {
            return new _CartesianPlotListView(this);
        }

        public virtual void _renderCartesianSystem(IRender render, IRenderContext context)
        {
        }

        /// <summary>
        /// Plot content is skipped when the context is a label pass; axes views are always drawn,
        /// after the plots and before the base children.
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
        /// When the inner plot area style sets no stroke, the default style color is applied so the
        /// inner border still gets a stroke.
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
        /// The axis definition is asked for an IAxisViewBuilder; if it exposes none, null is
        /// returned, so callers must allow for a missing axis view.
        /// </summary>
        protected virtual IAxisView _createAxisView(ICoordinateSystemView coordinateSystemView,IAxisDefinition axisDefinition)
        {
            var axisViewBuilder = axisDefinition.queryInterface("IAxisViewBuilder") as IAxisViewBuilder;
            if (axisViewBuilder != null)
            {
                return axisViewBuilder.buildAxisView(coordinateSystemView, axisDefinition);
            }
            return null;
        }

        protected IAxesView _createAxesView(Orientation axisOrientation)
        {
            return new _AxesView(this, axisOrientation);
        }

        /// <summary>
        /// Clears the cluster groups of the bar extension found for this view, if any, then resets
        /// the data model of every horizontal and vertical axis view.
        /// </summary>
        public override void _resetData()
        {
            var barExtension = _BarExtension._barExtension(this);
            if(barExtension != null)
            {
                barExtension._resetClusterGroups();
            }
            this._getHorizontalAxisViews().forEach(a => a._resetAxisDataModel());
            this._getVerticalAxisViews().forEach(a => a._resetAxisDataModel());
        }

        /// <summary>
        /// The order matters: axis additions need the axis views created by the base layout, plots
        /// initialize axes only after scales exist, and _applyAxes runs last because it skips axes
        /// whose scale model has no scale.
        /// </summary>
        public override void _layoutData()
        {
            base._layoutData();

            //add buildin axisView addtional after axis view created
            this._getHorizontalAxisViews().forEach(a => this._addAxisViewAddition(this._getHorizontalAxisViews(), a));
            this._getVerticalAxisViews().forEach(a => this._addAxisViewAddition(this._getVerticalAxisViews(), a));

            // Scales are created for every axis view after all additions have been applied.
            this._getHorizontalAxisViews().forEach(a => a._createAxisScale());
            this._getVerticalAxisViews().forEach(a => a._createAxisScale());

            // Every plot view is cast to ICartesianPlotView so it can bind to the axes before
            // origins are reconciled.
            var plotViews = this._getPlotViews();
            foreach (var plotView in plotViews)
            {
                (plotView as ICartesianPlotView)._initAxis();
            }

            //apply axis view
            this._applyAxes();
        }

        /// <summary>
        /// The base layout runs first; any previous scrollable container owner is then disposed,
        /// and a new one is built only if _canScroll reports that scrolling is possible now.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);

            if (_scrollableContainerOwner != null)
            {
                _scrollableContainerOwner.dispose();
                _scrollableContainerOwner = null;
            }

            if (this._canScroll())
            {
                _scrollableContainerOwner = this._createScrollableContainerOwner();
            }
        }

        /// <summary>
        /// Finds the axis definition for a plot and axis option. The expected orientation comes
        /// from the axis type and the plot's swapAxes flag: an X axis is horizontal unless axes are
        /// swapped, and then it is vertical. Only definitions holding this exact option object are
        /// kept. With none, null is returned.
        /// </summary>
        protected IAxisDefinition _findAxisDefintion(List<IAxisDefinition> axisDefinitions, IPlotDefinition plotDefinition, IAxisOption axisOption)
        {
            var name = plotDefinition._plotOption.name;

            var swapAxes = plotDefinition._plotConfigOption.swapAxes;

            var axisOrientation = swapAxes
                ? (axisOption.type == AxisType.X ? Orientation.Vertical : Orientation.Horizontal)
                : (axisOption.type == AxisType.X ? Orientation.Horizontal : Orientation.Vertical);

            axisDefinitions = axisDefinitions.filter(a => a._option == axisOption);
            if (axisDefinitions.Count == 0)
            {
                return null;
            }
            // A single candidate is returned if the axis's plots list contains the plot name, even
            // when its orientation differs; otherwise only a matching orientation returns it.
            // Example: plot "p1", swapAxes false, Y axis expects vertical; a horizontal definition
            // with plots ["p1"] is still returned.
            if (axisDefinitions.Count == 1)
            {
                var axisDefinition = axisDefinitions.get(0);
                var axisPlotOption = axisDefinition._option.plots;

                if (axisPlotOption != null && axisPlotOption.indexOf(name) >= 0)
                {
                    return axisDefinition;
                }

                if (axisDefinition._orientation == axisOrientation)
                {
                    return axisDefinition;
                }

                return null;
            }

            // With several candidates, the one _Utility._find matches by expected orientation is
            // returned.
            return _Utility._find(axisDefinitions, (a) =>{return a._orientation == axisOrientation;});
        }

        /// <summary>
        /// Selects, from the list for the definition's orientation, the axis views whose definition
        /// holds the same option object; a definition with any other orientation gets an empty
        /// list.
        /// </summary>
        protected virtual List<IAxisView> _getAttachedAxisViews(IAxisDefinition axisDefinition, bool? isForwardDirection)
        {
            List<IAxisView> results = new List<IAxisView>();

            if (axisDefinition._orientation == Orientation.Horizontal)
            {
                results = this._getHorizontalAxisViews().filter(a => 
                {
                    return a._getDefinition()._option == axisDefinition._option;
                });
            }
            else if(axisDefinition._orientation == Orientation.Vertical)
            {
                results = this._getVerticalAxisViews().filter(a =>
                {
                    return a._getDefinition()._option == axisDefinition._option;
                });
            }
            return results;
        }

        /// <summary>
        /// Each horizontal axis that has a scale adjusts its origin against the major vertical
        /// axis, and its origin option is then passed to that vertical axis's _adjustScaleDomain;
        /// the second loop does the same for vertical axes against the major horizontal axis. If
        /// the other orientation has no axis views, nothing is adjusted.
        /// </summary>
        protected void _applyAxes()
        {
            var majorHorizontalAxisView = this._getMajorHorizontalAxisView();
            var majorVerticalAxisView = this._getMajorVerticalAxisView();

            foreach(var axisViewH in this._getHorizontalAxisViews())
            {
                if (!axisViewH._scaleModel._hasScale())
                {
                    continue;
                }

                if (majorVerticalAxisView != null)
                {
                    axisViewH._adjustOrigin( majorVerticalAxisView._getDefinition()._option, majorVerticalAxisView);

                    var origins = new List<double?> { axisViewH._getDefinition()._option.origin };

                    majorVerticalAxisView._scaleModel._adjustScaleDomain(majorVerticalAxisView._getDefinition()._option, origins);
                }
            }

            foreach (var axisViewV in this._getVerticalAxisViews())
            {
                if (!axisViewV._scaleModel._hasScale())
                {
                    continue;
                }

                if (majorHorizontalAxisView != null)
                {
                    axisViewV._adjustOrigin( majorHorizontalAxisView._getDefinition()._option, majorHorizontalAxisView);

                    var origins = new List<double?> { axisViewV._getDefinition()._option.origin };

                    majorHorizontalAxisView._scaleModel._adjustScaleDomain(majorHorizontalAxisView._getDefinition()._option, origins);
                }
            }
        }

        /// <summary>
        /// Scrolling needs the plot list to allow it and at least one of the two axes views to be
        /// scrollable.
        /// </summary>
        public bool _canScroll()
        {
            if (!this._plotListView._canScroll())
            {
                return false;
            }

            var horizontalAxesView = this._horizontalAxesView();
            var verticalAxesView = this._verticalAxesView();

            if (!horizontalAxesView._canScroll() && !verticalAxesView._canScroll())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Views on another z-level return no hit at once. Otherwise the base children are tested
        /// first, then the vertical axes, then the horizontal axes, and the first non-null result
        /// is returned.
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

        /// <summary>
        /// Returns the list itself, so entries added or removed by callers change what every method
        /// here iterates.
        /// </summary>
        public List<IAxisView> _getHorizontalAxisViews()
        {
            return _axisViewsH;
        }
        public List<IAxisView> _getVerticalAxisViews()
        {
            return _axisViewsV;
        }

        /// <summary>
        /// Read from the plot area option each time, so it tracks later option changes.
        /// </summary>
        public ISizeOption _innerMinSize()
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
        /// The base view is disposed first, then any scrollable container owner, which is then
        /// cleared so a second dispose does nothing more to it.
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
        /// Horizontal axis views are visited first; vertical ones are skipped if the callback set
        /// the context's cancel flag, and a null context always visits both lists.
        /// </summary>
        public void _traverseAxisView<TContext>(ITraverseCallbackWithContext<IAxisView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext<IAxisView, IAxisView, TContext>(callback, this._getHorizontalAxisViews(), context, false);

            if (context == null || context._cancel == false)
            {
                _TraverseUtility._traverseArrayWithTraverseContext<IAxisView, IAxisView, TContext>(callback, this._getVerticalAxisViews(), context, false);
            }
        }

        /// <summary>
        /// The horizontal offset comes from the horizontal axes view and the vertical offset from
        /// the vertical axes view.
        /// </summary>
        public double _getScrollX()
        {
            return this._horizontalAxesView()._getScrollX();
        }

        public double _getScrollY()
        {
            return this._verticalAxesView()._getScrollY();
        }

        /// <summary>
        /// Applies the built-in axis additions to one axis view using the DV config plugins, unlike
        /// _getLayoutPolicy, which uses the plot area's plugins.
        /// </summary>
        private void _addAxisViewAddition(List<IAxisView> axisViews, IAxisView axisView)
        {
            _BuildInAxisAddtionalCollection._buildInAxisAddtionals()._applyAxisViewAddtional(axisView as IAxisView,axisViews, this._definition._getDvConfigOption().plugins, this._definition._pluginCollection);
        }
    }
}
