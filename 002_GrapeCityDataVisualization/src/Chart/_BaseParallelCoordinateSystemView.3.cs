/*
 * Forms the shared base for parallel-coordinate chart views, which keep one value-axis view per
 * category value in index order and draw a plot area that can scroll. Each data round runs in
 * order: _resetData empties the axis list, then plots call _attachAxisView, which finds or builds
 * an axis definition and reuses or inserts an axis view. _layoutData then builds the axis scales
 * and wraps the axes in one axes view. _layoutContent sizes the plot area and axes and rebuilds
 * the scroll container owner. _drawView draws the plot area directly or into a scrollable group,
 * and _redraw moves that group using __scrollX and __scrollY.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseParallelCoordinateSystemView<TOwnerView, TAxisView> : _ScrollableCoordinateSystemView<TOwnerView, IParallelCoordinateSystemDefinition, IPlotListView>, IParallelCoordinateSystemView where TOwnerView : class, ILayoutView where TAxisView : class, IParallelAxisView
    {
        /// <summary>
        /// Exists only if _canScroll was true at the last layout; it is disposed and rebuilt on
        /// every layout and released in dispose.
        /// </summary>
        private IScrollableContainerOwner _scrollableContainerOwner;
        public IParallelAxesView __axesView { get; set; }
        // 当前滚动位置的X坐标
        public double __scrollX { get; set; }
        // 当前滚动位置的Y坐标
        public double __scrollY { get; set; }

        /// <summary>
        /// Set by _drawView only when scrolling, otherwise null, which makes _redraw a no-op.
        /// </summary>
        private IReferenceGroupRenderEngineElement _plotAreaGroup;
        /// <summary>
        /// Built in _layoutContent only when the plot area has a visible fill or border; while it
        /// is null, _drawPlotArea draws nothing.
        /// </summary>
        private IRectangleGraphicsShape _plotAreaShape;

        /// <summary>
        /// Kept ordered so that position i equals the index that _attachAxisView writes into that
        /// axis's category value.
        /// </summary>
        protected readonly List<TAxisView> _valueAxisViews = new List<TAxisView>();

        /// <summary>
        /// Called from _initScroll after the scales exist, so the combined axes view sees the
        /// current axis list.
        /// </summary>
        protected IParallelAxesView _createAxesView(List<TAxisView> axisViews)
        {
            var axesView = axisViews.map(a => (IParallelAxisView)a);
            return new _ParallelAxesView(this, axesView);
        }

        /// <summary>
        /// Read when the scroll container owner is created, so subclasses must set them before
        /// layout.
        /// </summary>
        protected bool _horizontalScrollbarVisible = true;
        protected bool _verticalScrollbarVisible = true;

        protected IScrollableContainerOwner _createScrollableContainerOwner()
        {
            return new _ParallelCoordinateSystemScrollableContainerOwner<IParallelCoordinateSystemView>(
                this,
                horizontalScrollbarVisible: _horizontalScrollbarVisible,
                verticalScrollbarVisible: _verticalScrollbarVisible);
        }

        public _BaseParallelCoordinateSystemView(TOwnerView ownerView, IParallelCoordinateSystemDefinition coordinateSystemDefinition)
            : base(ownerView, coordinateSystemDefinition)
        {
            __axesView = null;
            _plotAreaGroup = null;
            __scrollX = 0;
            __scrollY = 0;
        }

        protected virtual void _initScroll()
        {
            __axesView = _createAxesView(_valueAxisViews);
        }

        /// <summary>
        /// The expected orientation is horizontal for a category axis and vertical for a value
        /// axis, and swapAxes flips both; for example, a value option with swapAxes false expects
        /// vertical. Only definitions holding this exact option object count. A single match is
        /// returned if its plots list names this plot, otherwise only if its orientation matches.
        /// Several matches are narrowed by orientation.
        /// </summary>
        protected IAxisDefinition _findAxisDefintion(List<IAxisDefinition> axisDefinitions, IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IAxisOption axisOption)
        {
            if (axisOption == null)
                return null;

            var swapAxes = plotDefinition._plotConfigOption.swapAxes;
            var plotDefinitionName = plotDefinition._plotOption.name;
            var isCategory = axisOption.type == GrapeCity.DataVisualization.Options.AxisType.category;
            var orientation = !swapAxes
                ? (isCategory ? Orientation.horizontal : Orientation.vertical)
                : (isCategory ? Orientation.vertical : Orientation.horizontal);
            axisDefinitions = axisDefinitions.filter(a => a._option == axisOption);

            if (axisDefinitions.Count == 0)
                return null;

            if (axisDefinitions.Count == 1)
            {
                var axisDefinition = axisDefinitions.get(0);
                var names = axisDefinition._option.plots;
                if (names != null && names.indexOf(plotDefinitionName) >= 0)
                    return axisDefinition;

                return axisDefinition._orientation == orientation ? axisDefinition : null;
            }

            return _Utility._find(axisDefinitions, a => a._orientation == orientation);
        }

        protected TAxisView _getAttachedAxisView(IAxisDefinition axisDefinition, IParallelCategoryValueModel categoryValue)
        {
            var axisOption = axisDefinition._option;
            // Returns null for the shared parallel axis option, or an option naming no plots, so
            // _attachAxisView then creates a new axis view for it.
            if (axisOption == _definition._getParallelAxisOption() || axisOption.plots == null || axisOption.plots.Count == 0)
            {
                return null;
            }

            // An existing view matches only when it holds the same option instance and the same
            // orientation.
            foreach (var a in _valueAxisViews)
            {
                var d = a._getDefinition();
                if (axisOption != d._option)
                    continue;
                if (axisDefinition._orientation != d._orientation)
                    continue;
                return a;
            }

            return default(TAxisView);
        }

        protected IAxisDefinition _createAxisDefinition(
            IParallelCoordinateSystemDefinition coordinateSystemDefinition,
            IPlotDefinition plotDefinition,
            GrapeCity.DataVisualization.Options.IAxisOption axisOption)
        {
            // Delegates to the default built-in builders and passes along the option's plugins.
            return _BuildInAxisDefinitionBuilderCollection.
                _defaultBuildInAxisDefinitionBuilders().
                _axisDefinition(coordinateSystemDefinition, plotDefinition, axisOption, axisOption.plugins);
        }

        protected abstract ICoordinateSystemViewLayoutPolicy _getLayoutPolicy();

        protected abstract TAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition);

        protected override IPlotListView _createPlotListView()
        {
            return new _PlotListView<IParallelCoordinateSystemView>(this);
        }

        public override void _resetData()
        {
            // Emptying the list lets the next round of _attachAxisView calls rebuild the axes and
            // their indices from scratch.
            _valueAxisViews.setLength(0);
        }

        public override void _layoutData()
        {
            base._layoutData();
            // Scales must exist before _initScroll wraps the axes into the axes view.
            _valueAxisViews.forEach(a => a._createAxisScale());

            _initScroll();
        }

        /// <summary>
        /// A view size of 1 in both directions means the content fits; any other value in either
        /// direction turns scrolling on.
        /// </summary>
        public bool _canScroll()
        {
            var hVS = _getHorizontalViewSize();
            var vVS = _getVerticalViewSize();
            return !(hVS == 1 && vVS == 1);
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Each layout resets the scroll offsets to the origin.
            __scrollX = 0;
            var layoutPolicy = _getLayoutPolicy();
            
            IRectangle logicRect = null;
            __scrollY = 0;
            if (_canScroll())
            {
                var r = rectangle.clone();
                // Dividing by the view size gives the logical plot size; for example, a 600-wide
                // rectangle with a horizontal view size of 0.5 is laid out 1200 wide.
                if (_getHorizontalViewSize() != 1)
                {
                    r.width /= _getHorizontalViewSize();
                }
                if (_getVerticalViewSize() != 1)
                {
                    r.height /= _getVerticalViewSize();
                }
                logicRect = layoutPolicy._layoutCoordinateSystem(render, r, context, this)._plotLogicRect;
            }
            else
            {
                logicRect = layoutPolicy._layoutCoordinateSystem(render, rectangle, context, this)._plotLogicRect;
            }
           
            if (logicRect != null)
            {
                // The plot area is built only when something would show: a non-transparent fill or
                // a positive stroke width.
                var style = _buildPlotAreaStyle();
                if (!_ColorUtility._isTransparent(style.fill) || (style.strokeWidth != null && style.strokeWidth > 0))
                {
                    _plotAreaShape = new _RectangleGraphicsShape(logicRect.left, logicRect.top, logicRect.width, logicRect.height, style);
                }
            }

            if (__axesView != null)
            {
                // Axes are laid out against the full rectangle, not the scaled logical one.
                __axesView._layout(render, rectangle, context);
            }

            base._layoutContent(render, rectangle, context);

            // The old owner is disposed before a new one may be created, so at most one exists at
            // a time.
            if (_scrollableContainerOwner != null)
            {
                _scrollableContainerOwner.dispose();
                _scrollableContainerOwner = null;
            }

            if (_canScroll())
            {
                _scrollableContainerOwner = _createScrollableContainerOwner(); 
            }
        }

        /// <summary>
        /// Starts with no fill and the default border, then lets the innerPlotAreaStyle option
        /// override either.
        /// </summary>
        private IStyle _buildPlotAreaStyle()
        {
            var style = _StyleUtility._buildStyle();
            _StyleUtility._applyFill(style, _CssColor._none());
            _StyleUtility._applyStrokeStyle(style, _ViewUtility._defaultBorderStyle());        
            _OptionUtility._applyStyleOption(style, _getCoordinateSystemDefinition()._getPlotAreaOption().innerPlotAreaStyle);
            return style;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // The plot area is drawn only in the non-label pass.
            if (context._renderLabel)
                return;

            if (_canScroll())
            {
                var r = _rectangle();
                // The group shows a viewport of the rectangle divided by the view sizes, offset by
                // the current scroll position. Its callback draws the plot area inside that
                // viewport.
                _plotAreaGroup = render.createGroup(
                 "",
                 null, _transform,
                 r,
                 r.width / _getHorizontalViewSize(),
                 r.height / _getVerticalViewSize(),
                 __scrollX,
                 __scrollY,
                 a => _drawPlotArea(a, context));
            }
            else
            {
                _plotAreaGroup = null;
                _drawPlotArea(render, context);
            }
        }

        /// <summary>
        /// Moves the scrolled plot area to the current offsets and flushes it without a new layout.
        /// </summary>
        public void _redraw()
        {
            if (_plotAreaGroup != null)
            {
                _plotAreaGroup.offsetX = __scrollX;
                _plotAreaGroup.offsetY = __scrollY;
                _plotAreaGroup.flush();     
            }
        }

        /// <summary>
        /// Axes render before labels, so labels paint on top; __axesView must already be set by
        /// _layoutData.
        /// </summary>
        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            //绘制子元素（坐标轴）
            __axesView._render(render, context);
            //绘制子元素（标签）
            base._renderChildren(render, context);
        }

        private void _drawPlotArea(IRender a, IRenderContext b)
        {
            if (_plotAreaShape == null)
                return;
            _plotAreaShape._draw(a);
        }

        /// <summary>
        /// Responds only at this view's own z level, trying base content first and then the axes.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
                return null;
            var r = base._hitTest(point, currentZLevel, prediction);
            if (r != null)
                return r;
            r = __axesView != null ? __axesView._hitTest(point, currentZLevel, prediction) : null;
            if (r != null)
                return r;
            return null;
        }

        /// <summary>
        /// Visits the value axis views in category-index order.
        /// </summary>
        public void _traverseAxisView<TContext>(ITraverseCallbackWithContext<IAxisView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, _valueAxisViews, context);
        }

        public IParallelAxisView _attachAxisView(GrapeCity.DataVisualization.Options.IAxisOption axisOption, IPlotDefinition plotDefinition, IParallelCategoryValueModel categoryValue)
        {
            // Only value axes or a null option are accepted; any other axis type raises
            // IllegalArgument.
            if (axisOption != null && axisOption.type != GrapeCity.DataVisualization.Options.AxisType.value)
            {
                throw new RuntimeError(ErrorCode.IllegalArgument);
            }
            var parallelAxisOption = _definition._getParallelAxisOption();
            var axisDefinition = _findAxisDefintion(_definition._axisDefinitions, plotDefinition, axisOption);

            // With no matching definition, a given option is merged with the parallel axis option.
            // A null option falls back to the parallel option, or else to an empty value axis.
            if (axisDefinition == null)
            {
                GrapeCity.DataVisualization.Options.IAxisOption o;
                if (axisOption != null)
                {
                    if (parallelAxisOption != null)
                        axisOption._mergeFromParallelAxisOption(parallelAxisOption);
                    o = axisOption;
                }
                else
                {
                    o = parallelAxisOption != null ? (GrapeCity.DataVisualization.Options.IAxisOption)parallelAxisOption : (GrapeCity.DataVisualization.Options.IAxisOption)_AxisUtility._buildEmptyAxis(GrapeCity.DataVisualization.Options.AxisType.value);
                }
                axisDefinition = _createAxisDefinition(_definition, plotDefinition, o);
            }
            else
            {
                // An existing definition's option is merged again on every call.
                if (parallelAxisOption != null)
                    axisDefinition._option._mergeFromParallelAxisOption(parallelAxisOption);
            }

            // When a view is reused, the category value takes that view's index rather than the
            // reverse.
            var axisView1 = _getAttachedAxisView(axisDefinition, categoryValue);
            if (axisView1 != null)
            {
                categoryValue._updateIndex(axisView1._getCategoryValue()._getIndex());
                return axisView1;
            }
            var axisView = _createAxisView(this, axisDefinition);

            if (axisView != null)
            {
                var arr = _valueAxisViews;
                // The new axis goes right after the last axis with the same category index, or at
                // the end if there is none. With indices [0,1,1,2], a new value of index 1 is
                // inserted at position 3, and a new value of index 3 at position 4.
                var categoryIndex = arr.Count;

                for (int i = arr.Count - 1; i >= 0; i--)
                {
                    if (categoryValue._getIndex() == arr.get(i)._getCategoryValue()._getIndex())
                    {
                        categoryIndex = i + 1;
                        break;
                    }
                }

                axisView._setCategoryValue(categoryValue);
                arr.splice(categoryIndex, 0, axisView);
                categoryValue._updateIndex(categoryIndex);
                // Axes after the insertion point are renumbered to their new positions; in the
                // example above, the old axis with index 2 moves to position 4 and gets index 4.
                for (int i = categoryIndex + 1; i < arr.Count; i++)
                {
                    arr.get(i)._getCategoryValue()._updateIndex(i);
                }
            }
            return axisView;
        }

        public override void dispose()
        {
            // The base view is released first, then the scroll container owner.
            base.dispose();

            if (_scrollableContainerOwner != null)
            {
                _scrollableContainerOwner.dispose();
                _scrollableContainerOwner = null;
            }
        }
    }
}
