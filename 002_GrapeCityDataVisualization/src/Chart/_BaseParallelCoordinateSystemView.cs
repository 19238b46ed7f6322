/*
 * Base view for a parallel coordinate system that keeps an ordered list of value axis views, one
 * per category index, lays out and draws the plot-area plane, and adds scrolling when either view
 * size is not 1. _resetData empties the axis list, _attachAxisView inserts axis views, and
 * _layoutData builds their scales and then wraps them in an axes view through _initScroll.
 * _layoutContent then lays out the plane, axes and plot list, and recreates the scroll container
 * owner. Drawing goes into an offset render group while scrolling, and _redraw later moves that
 * group to the current scroll offsets. Hit testing checks the plot content first, then the axes.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseParallelCoordinateSystemView<TOwnerView, TAxisView> :
        _ScrollableCoordinateSystemView<TOwnerView, IParallelCoordinateSystemDefinition, IPlotListView>,
        IParallelCoordinateSystemView,
        IWithAxisViewTraversal
        where TOwnerView : class, ILayoutView
        where TAxisView : class, IParallelAxisView
    {
        /// <summary>
        /// Created by _layoutContent only while _canScroll is true; disposed and cleared on every
        /// layout and in dispose, so at most one exists at a time.
        /// </summary>
        private IScrollableContainerOwner _scrollableContainerOwner;
        private IParallelAxesView _axesView;
        /// <summary>
        /// Kept sorted by category index: _attachAxisView inserts new views and renumbers the ones
        /// after them so each view's index matches its position.
        /// </summary>
        protected readonly List<TAxisView> _valueAxisViews;
        /// <summary>
        /// Both flags are passed to the scroll container owner built in
        /// _createScrollableContainerOwner.
        /// </summary>
        protected bool _horizontalScrollbarVisible = true;
        protected bool _verticalScrollbarVisible = true;

        /// <summary>
        /// Render group that holds the plane while scrolling; null when the view is not scrollable,
        /// which makes _redraw a no-op.
        /// </summary>
        private IReferenceGroupRenderEngineElement _overlayElement = null;

        /// <summary>
        /// Offsets applied to the overlay group by _redraw; _layoutContent resets both to 0.
        /// </summary>
        private double _scrollX = 0;
        private double _scrollY = 0;

        public IParallelAxesView __axesView
        {
            get { return this._axesView; }
            set { this._axesView = value; }
        }

        public double __scrollX
        {
            get { return this._scrollX; }
            set { this._scrollX = value; }
        }

        public double __scrollY
        {
            get { return this._scrollY; }
            set { this._scrollY = value; }
        }

        private IRectangleGraphicsShape __plotAreaPlaneGraphicsShape = null;

        public _BaseParallelCoordinateSystemView(TOwnerView ownerView, IParallelCoordinateSystemDefinition coordinateSystemDefinition) :
            base(ownerView, coordinateSystemDefinition)
        {
            this._valueAxisViews = new List<TAxisView>();

            this.__axesView = null;
        }

        /// <summary>
        /// Called at the end of _layoutData, after the axis scales exist, so the axes view wraps
        /// the current axis list.
        /// </summary>
        protected virtual void _initScroll()
        {
            this.__axesView = this._createAxesView(this._valueAxisViews);
        }

        public bool _canScroll()
        {
            var hSize = this._getHorizontalViewSize();
            var vSize = this._getVerticalViewSize();
            // True unless both view sizes equal 1; for example a horizontal size of 2 with a
            // vertical size of 1 makes the view scrollable.
            return (hSize == 1 && vSize == 1) == false;
        }

        protected IParallelAxesView _createAxesView(List<TAxisView> axisViews)
        {
            // Converts the list to the interface element type that _ParallelAxesView takes.
            var axisViewList = axisViews.map<IParallelAxisView, TAxisView>(a => a);
            return new _ParallelAxesView(this, axisViewList);
        }

        protected IScrollableContainerOwner _createScrollableContainerOwner()
        {
            return new _ParallelCoordinateSystemScrollableContainerOwner<IParallelCoordinateSystemView>(this, this._horizontalScrollbarVisible, this._verticalScrollbarVisible);
        }

        protected abstract ICoordinateSystemViewLayoutPolicy _getLayoutPolicy();

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Each layout starts unscrolled, so a new overlay group is drawn at offset 0,0.
            this.__scrollX = 0;//ReSet
            this.__scrollY = 0;
            var layoutPolicy = this._getLayoutPolicy();
            IRectangle plotLogicRect;
            if (this._canScroll())
            {
                // The clone keeps the full rectangle intact for the axes view and the base layout
                // below; only the coordinate system layout gets the divided size.
                var rect = rectangle.clone();
                if (this._getHorizontalViewSize() != 1)
                {
                    // For example, a width of 800 with a horizontal view size of 2 lays the plot
                    // out in a 400-wide rectangle.
                    rect.width = rect.width / this._getHorizontalViewSize();
                }
                if (this._getVerticalViewSize() != 1)
                {
                    rect.height = rect.height / this._getVerticalViewSize();
                }
                plotLogicRect = layoutPolicy._layoutCoordinateSystem(render, rect, context, this)._plotLogicRect;
            }
            else {
                plotLogicRect = layoutPolicy._layoutCoordinateSystem(render, rectangle, context, this)._plotLogicRect;
            }
            if (plotLogicRect != null)
            {
                var style = this.__getPlotAreaPlaneStyle();
                // The plane shape is built only when it would be visible: a non-transparent fill
                // or a positive stroke width, where a missing stroke width counts as 0.
                if ((_ColorUtility._isTransparent(style.fill) == false)
                    || (style.strokeWidth ?? 0) > 0)
                {
                    this.__plotAreaPlaneGraphicsShape = new _RectangleGraphicsShape(
                        plotLogicRect.left, plotLogicRect.top, plotLogicRect.width, plotLogicRect.height,
                        style,
                        null,
                        null);
                }
            }
            if (this.__axesView != null)
            {
                this.__axesView._layout(render, rectangle, context);
            }
            base._layoutContent(render, rectangle, context);
            // The old owner is disposed before a new one may be created, so a layout that is no
            // longer scrollable leaves none.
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

        private IStyle __getPlotAreaPlaneStyle()
        {
            // Defaults are no fill and the default border stroke; the innerPlotAreaStyle option is
            // applied last, so its values override them.
            var style = _StyleUtility._buildStyle();
            _StyleUtility._applyFill(style, _CssColor._none());
            _StyleUtility._applyStrokeStyle(style, _ViewUtility._defaultBorderStyle());
            var plotAreaStyle = this._getCoordinateSystemDefinition()._getPlotAreaOption().innerPlotAreaStyle;
            _OptionUtility._applyStyleOption(style, plotAreaStyle);
            return style;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // The plane is not drawn during the label pass.
            if (context._renderLabel)
            {
                return;
            }
            if (this._canScroll())
            {
                var rect = this._rectangle();
                // The group's visible size is the rectangle divided by each view size, it starts
                // at the current scroll offsets, and its callback draws the plane with the group's
                // own render.
                this._overlayElement = render.createGroup("", null, this._transform, rect,
                    rect.width / this._getHorizontalViewSize(), rect.height / this._getVerticalViewSize(), this.__scrollX, this.__scrollY, (r) =>
                    {
                        this.__drawPlotAreaPlane(r, context);
                    });
            }
            else
            {
                this._overlayElement = null;
                this.__drawPlotAreaPlane(render, context);
            }
        }

        /// <summary>
        /// Moves the existing overlay group to the current scroll offsets and flushes it, without a
        /// new layout.
        /// </summary>
        public void _redraw()
        {
            if (this._overlayElement != null)
            {
                this._overlayElement.offsetX = __scrollX;
                this._overlayElement.offsetY = __scrollY;
                this._overlayElement.flush();
            }
        }

        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            // Axes render before the plot list rendered by the base class; this uses the axes view
            // set by _initScroll during _layoutData.
            this.__axesView._render(render, context);
            base._renderChildren(render, context);
        }

        private void __drawPlotAreaPlane(IRender render, IRenderContext context)
        {
            if ((this.__plotAreaPlaneGraphicsShape == null))
            {
                return;
            }
            this.__plotAreaPlaneGraphicsShape._draw(render);
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only hits at this view's own z level are reported; any other level returns null at
            // once.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            {
                // Plot content takes priority, so the axes are tested only when the base finds
                // nothing.
                var result = base._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }

            {
                var result = this.__axesView != null ? this.__axesView._hitTest(point, currentZLevel, prediction) : null;
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        public void _traverseAxisView<TContext>(ITraverseCallbackWithContext<IAxisView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, this._valueAxisViews, context);
        }

        public IParallelAxisView _attachAxisView(IAxisOption axisOption, IPlotDefinition plotDefinition, IParallelCategoryValueModel categoryValue)
        {
            // A supplied option must be an X axis; any other type throws D3106. A null option is
            // allowed and falls back to the parallel or empty axis option.
            if ((axisOption != null) && axisOption.type != AxisType.X)
            {
                throw new RuntimeError(ErrorCode.D3106, new object[] { });
            }
            var parallelAxisOption = this._definition._getParallelAxisOption();
            var axisDefinition = this._findAxisDefintion(this._definition._axisDefinitions, plotDefinition, axisOption);
            if (axisDefinition == null)
            {
                IAxisOption localAxisOption;
                if (axisOption != null)
                {
                    if (parallelAxisOption != null)
                    {
                        // The parallel axis option is merged into the caller's option object
                        // itself before that object is used to build the definition.
                        _ParallelAxisOptionExtension._mergeFromParallelAxisOption(axisOption, parallelAxisOption);
                    }
                    localAxisOption = axisOption;
                }
                else
                {
                    if (parallelAxisOption != null)
                    {
                        localAxisOption = parallelAxisOption;
                    }
                    else
                    {
                        // With neither a supplied nor a shared parallel option, an empty X axis
                        // option is built.
                        localAxisOption = _AxisUtility._buildEmptyAxis(AxisType.X);
                    }
                }
                axisDefinition = this._createAxisDefinition(this._definition, plotDefinition, localAxisOption);
            }
            else
            {
                if (parallelAxisOption != null)
                {
                    _ParallelAxisOptionExtension._mergeFromParallelAxisOption(axisDefinition._option, parallelAxisOption);
                }
            }

            // An existing view with the same option and orientation is reused, and the category
            // value takes on that view's index instead of adding a new axis.
            var attachedAxisView = this._getAttachedAxisView(axisDefinition, categoryValue);
            if (attachedAxisView != null)
            {
                categoryValue._updateIndex(attachedAxisView._getCategoryValue()._getIndex());
                return attachedAxisView;
            }
            var axisView = this._createAxisView(this, axisDefinition);
            if (axisView != null)
            {
                var array = this._valueAxisViews;
                var length = array.Count;
                // Scans from the end for the last view with the same category index and inserts
                // right after it; with no match, length stays at Count and the view is appended.
                // Example: indexes [0,1,2] and a new category index of 1 insert at position 2.
                var index = array.Count - 1;
                while (index >= 0)
                {
                    if (categoryValue._getIndex() == array[index]._getCategoryValue()._getIndex())
                    {
                        length = index + 1;
                        break;
                    }

                    index -= 1;
                }
                axisView._setCategoryValue(categoryValue);
                array.splice(length, 0, axisView);
                // The new view takes its insertion position as its index, and every later view is
                // renumbered to its new position, so in the example the old view at index 2
                // becomes 3.
                categoryValue._updateIndex(length);

                var next = length + 1;
                for (; next < array.Count; next += 1)
                {
                    array[next]._getCategoryValue()._updateIndex(next);
                }
            }
            return axisView;
        }

        protected TAxisView _getAttachedAxisView(IAxisDefinition axisDefinition, IParallelCategoryValueModel categoryValue)
        {
            var axisOption = axisDefinition._option;

            // Axes that use the shared parallel option, or list no plots, are never shared, so
            // each call creates its own view.
            if ((axisOption == this._definition._getParallelAxisOption()) || (axisOption.plots == null || axisOption.plots.Count == 0))
            {
                return null;
            }

            foreach (var valueAxisView in this._valueAxisViews)
            {
                var valueAxisDefinition = valueAxisView._getDefinition();
                if (axisOption == valueAxisDefinition._option
                    && axisDefinition._orientation == valueAxisDefinition._orientation)
                {
                    return valueAxisView;
                }
            }
            return null;
        }

        protected IAxisDefinition _findAxisDefintion(List<IAxisDefinition> axisDefinitions, IPlotDefinition plotDefinition, IAxisOption axisOption)
        {
            if (axisOption == null) { return null; }
            var swapAxes = plotDefinition._plotConfigOption.swapAxes;
            var plotName = plotDefinition._plotOption.name;
            // X axes are vertical unless swapAxes is true, which makes them horizontal; other axis
            // types take the opposite orientation.
            var orientation = (swapAxes != true) ? ((axisOption.type == AxisType.X) ? Orientation.Vertical : Orientation.Horizontal) : ((axisOption.type == AxisType.X) ? Orientation.Horizontal : Orientation.Vertical);
            // Definitions are matched by reference to the same option object.
            axisDefinitions = axisDefinitions.filter(a => a._option == axisOption);
            if (axisDefinitions.Count == 0)
            {
                return null;
            }
            else if (axisDefinitions.Count == 1)
            {
                var axisDefinition = axisDefinitions.get(0);
                var plots = axisDefinition._option.plots;
                // A single match is returned when its plots list names this plot; otherwise it
                // must also match the computed orientation.
                if ((plots != null && (plots.indexOf(plotName) >= 0)) == false)
                {
                    if (axisDefinition._orientation != orientation)
                    {
                        return null;
                    }
                }
                return axisDefinition;
            }
            else
            {
                // With several matches, the orientation decides which definition is used.
                return _Utility._find(axisDefinitions, (a) => (a._orientation == orientation));
            }
        }

        protected IAxisDefinition _createAxisDefinition(
            IParallelCoordinateSystemDefinition coordinateSystemDefinition,
            IPlotDefinition plotDefinition,
            IAxisOption axisOption)
        {
            // Delegates to the default built-in axis definition builders and passes along the
            // option's plugins.
            return _BuildInAxisDefinitionBuilderCollection._defaultBuildInAxisDefinitionBuilders()._axisDefinition(coordinateSystemDefinition, plotDefinition, axisOption, axisOption.plugins);
        }
        protected abstract TAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition);

        protected override IPlotListView _createPlotListView()
        {
            return new _PlotListView<IParallelCoordinateSystemView>(this);
        }

        public override void _resetData()
        {
            // Clears the axis views only; the axes view built from them is replaced on the next
            // _layoutData.
            this._valueAxisViews.setLength(0);
        }

        public override void _layoutData()
        {
            // Base data layout runs first, then each axis builds its scale, and the axes view is
            // rebuilt last from the current list.
            base._layoutData();
            this._valueAxisViews.forEach(a => a._createAxisScale());

            this._initScroll();
        }

        public override void dispose()
        {
            // Besides the base cleanup, the scroll container owner from the last scrollable layout
            // is released.
            base.dispose();
            if (_scrollableContainerOwner != null)
            {
                _scrollableContainerOwner.dispose();
                _scrollableContainerOwner = null;
            }
        }
    }
}
