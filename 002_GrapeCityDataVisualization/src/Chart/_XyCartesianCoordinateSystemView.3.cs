/*
 * Lays out and draws the plot area and axes of an x/y Cartesian coordinate system view.
 * `_layoutContent` asks the layout policy for plot rectangles. If the view size policy then
 * changes the scrollable view size, it runs that layout a second time. Axis views that have a
 * scale are then collected into the horizontal and vertical axes views and laid out. Gridlines get
 * the other direction's axis line positions. The plot-area rectangle built during layout is kept
 * in a field and drawn later by `_renderCartesianSystem`. The traverse methods walk the axis views
 * until a context asks to cancel.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

// ReSharper disable once CheckNamespace

namespace GrapeCity.DataVisualization.Chart
{
    public class _XyCartesianCoordinateSystemView<TOwnerView> : _BaseCartesianCoordinateSystemView<TOwnerView>, IXyCartesianCoordinateSystemView
    where TOwnerView : class, ILayoutView
    {
        public _XyCartesianCoordinateSystemView(TOwnerView ownerView,ICoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
        {

        }
        
        /// <summary>
        /// Built by `_layoutContent` and drawn by `_renderCartesianSystem`. It stays null until a
        /// layout finds a visible fill or a positive stroke width.
        /// </summary>
        private IRectangleGraphicsShape _plotAreaRectGraphicsShape;

        /// <summary>
        /// Returns true only when a view size policy exists and gives a height or width that
        /// differs from the stored size. For example, a stored height of 300 and a policy height of
        /// 320 store both new sizes and return true.
        /// </summary>
        private bool _updateSizeAndCheckChanged(IRectangle plotRect)
        {
            double viewHeight = _getVerticalViewSize();
            double viewWidth = _getHorizontalViewSize();

            // A null policy means no adjustment, so the method returns false.
            IViewSizePolicy policy =
                _BuildInViewSizeBuilderCollection
                    ._defaultBuildInViewSizeBuilders()
                    ._viewSizePolicy(this._getLayoutView(), null,this._definition._pluginCollection);

            if (policy != null)
            {
                double bboxViewHeight =
                    policy.verticalViewSize(viewHeight, this._getLayoutView(), plotRect.height);
                double bboxViewWidth =
                    policy.horizontalViewSize(viewWidth, this._getLayoutView(), plotRect.width);

                // Exact double comparison. When either dimension changes, both sizes are written.
                if (bboxViewHeight != viewHeight || bboxViewWidth != viewWidth)
                {
                    this._setVerticalViewSize(bboxViewHeight);
                    this._setHorizontalViewSize(bboxViewWidth);
                    return true;
                }
            }

            return false;
        }

        protected override IScrollableContainerOwner _createScrollableContainerOwner()
        {
            return new _XyCartesianCoordinateSystemScrollableContainerOwner<IXyCartesianCoordinateSystemView>
         (this, this._horizontalScrollbarVisible, this._verticalScrollbarVisible);
        }


        protected override ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy()
        {
            return new _DefaultXyCartesianCoordinateSystemViewLayoutPolicy();
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            ICoordinateSystemViewLayoutPolicy layoutPolicy = this._getLayoutPolicy();
            ICoordinateSystemLayoutResult layoutResult = layoutPolicy._layoutCoordinateSystem(render, rectangle, context, this);
            //the scrollbar affected by the size of the upper axis calculated by policy,
            // so we need to recalculate. But the size of the up axis is calculated based on plotRect.
            if (this._updateSizeAndCheckChanged(layoutResult._plotLogicRect))
            {
                // The second pass sees the updated view sizes. Layout repeats only once, even if
                // the sizes would change again.
                layoutResult = layoutPolicy._layoutCoordinateSystem(render, rectangle, context, this);
            }

            var plotLogicRect = layoutResult._plotLogicRect;
            if (plotLogicRect != null)
            {
                var style = this._plotAreaStyle();
                // A shape is built only when the fill is not transparent or the stroke width is
                // positive. A null stroke width counts as no stroke.
                if (!_ColorUtility._isTransparent(style.fill)
                    || (style.strokeWidth != null && style.strokeWidth > 0))
                {
                    _plotAreaRectGraphicsShape =
                         new _RectangleGraphicsShape(plotLogicRect.left, plotLogicRect.top, plotLogicRect.width,
                            plotLogicRect.height, style, null, null);
                }
            }

            if (layoutResult._plotRect != null)
            {
                // Axes are laid out inside the policy's plot rectangle when it has one, and
                // otherwise in the whole content rectangle.
                rectangle = layoutResult._plotRect;
            }

            IAxesView horizontalAxesView = this._horizontalAxesView();
            IAxesView verticalAxesView = this._verticalAxesView();

            // Clearing first keeps axis views from an earlier layout out of the collections. Only
            // axis views whose scale model has a scale are added back.
            horizontalAxesView._clear();
            verticalAxesView._clear();

            this._getHorizontalAxisViews()
                .filter(a=>a._scaleModel._hasScale()).forEach(a => horizontalAxesView._add(a));
            this._getVerticalAxisViews()
                .filter(a => a._scaleModel._hasScale()).forEach(a => verticalAxesView._add(a));

            if (!this._canScroll())
            {
                verticalAxesView._layout(render, rectangle.clone(), context);
                horizontalAxesView._layout(render, rectangle.clone(), context);
            }
            else
            {
                // `top` is the largest top margin among the line axes, floored at 0. With margins
                // 12 and 20, `top` is 20. The vertical rectangle then gets the plot height plus
                // 20, and the horizontal rectangle starts 20 above the plot top.
                double top = 0;
                foreach (var axisView in _getVerticalAxisViews()
                    .filter(a => a._scaleModel._hasScale()))
                {
                    if (axisView is ILineAxisView)
                    {
                        var lineAxisView = (axisView as ILineAxisView);
                        top = TypeScript.Math.max(top, lineAxisView._getTopMargin());
                    }
                }

                var rectForVertical = rectangle.clone();
                rectForVertical.height = layoutResult._plotRect.height + top;
                verticalAxesView._layout(render, rectForVertical, context);
                var rectForHorizontal = rectangle.clone();
                // The horizontal axes follow the plot rectangle's left and width but keep the
                // content rectangle's height.
                rectForHorizontal.width = (layoutResult._plotRect.width);
                rectForHorizontal.left = (layoutResult._plotRect.left);
                rectForHorizontal.top = (layoutResult._plotRect.top - top);
                horizontalAxesView._layout(render, rectForHorizontal, context);
            }

            // Runs after axis layout because it reads each axis's line position from the render.
            this._plotAreaRender(render);
            // The base class receives the plot logic rectangle, not the possibly replaced
            // `rectangle`.
            base._layoutContent(render, plotLogicRect, context);
        }

        private IStyle _plotAreaStyle()
        {
            // Builds the plot-area style in layers: no fill, then the default border, then the
            // `innerPlotAreaStyle` option applied last.
            IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            _StyleUtility._applyFill(style, _CssColor._none());
            _StyleUtility._applyStrokeStyle(style, _ViewUtility._defaultBorderStyle());
            _OptionUtility._applyStyleOption(style, this._getCoordinateSystemDefinition()._getPlotAreaOption().innerPlotAreaStyle);
            return style;
        }

        private void _plotAreaRender(IRender render)
        {

            var horizontalAxisViews = _getHorizontalAxisViews().asArray<ILineAxisView>();
            var verticalAxisViews = _getVerticalAxisViews().asArray<ILineAxisView>();

            var points0 = new List<double>();
            var points1 = new List<double>();

            // Horizontal axis line positions go into `points0`, which is passed to the vertical
            // axes' gridlines. Vertical positions go into `points1` for the horizontal gridlines.
            // An axis whose position is null contributes nothing.
            foreach (var axesScaleView in horizontalAxisViews)
            {
                var lineAxisPosition = axesScaleView._getAxisLinePosition(render);
                if (lineAxisPosition != null)
                {
                    points0.push(lineAxisPosition.Value);
                }
            }

            foreach (var axesScaleView in verticalAxisViews)
            {
                var lineAxisPosition = axesScaleView._getAxisLinePosition(render);
                if (lineAxisPosition != null)
                {
                    points1.push((double)lineAxisPosition.Value);
                }
            }

            // Major and minor gridlines of each direction both receive the other direction's axis
            // line positions.
            horizontalAxisViews.forEach(t => t._majorGridLineViews().forEach(t1 => t1._unvisualizeGridline(points1)));

            horizontalAxisViews.forEach(t => t._minorGridLineViews().forEach(t1 => t1._unvisualizeGridline(points1)));

            verticalAxisViews.forEach(t => t._majorGridLineViews().forEach(t2 => t2._unvisualizeGridline(points0)));

            verticalAxisViews.forEach(t => t._minorGridLineViews().forEach(t2 => t2._unvisualizeGridline(points0)));

        }

        public override void _renderCartesianSystem(IRender render, IRenderContext context)
        {
            // The plot-area rectangle is drawn only in the pass that is not rendering labels.
            if (!context._renderLabel)
            {
                if (this._plotAreaRectGraphicsShape != null)
                {
                    this._plotAreaRectGraphicsShape._draw(render);
                }
            }
        }
    
        /// <summary>
        /// Identifies this layout as "xy". It is virtual, so derived views can report another type.
        /// </summary>
        public virtual string _getLayoutType()
        {
            return "xy";
        }

        /// <summary>
        /// `_cancel` is checked before each callback, so a callback that sets it stops the walk
        /// before the next axis. A null context never cancels. An axis view that is not an
        /// `ILineAxisView` reaches the callback as null.
        /// </summary>
        public void _traverseHorizontalAxisView<TContext>(ITraverseCallbackWithContext<ILineAxisView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            foreach (var axisView in this._getHorizontalAxisViews())
            {
                if (context != null)
                {
                    if (context._cancel)
                    {
                        break;
                    }
                }
                callback(axisView as ILineAxisView, context);
            }
        }
        /// <summary>
        /// Same walk as the horizontal traversal, over the vertical axis views.
        /// </summary>
        public void _traverseVerticalAxisView<TContext>(ITraverseCallbackWithContext<ILineAxisView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            foreach (var axisView in this._getVerticalAxisViews())
            {
                if (context != null)
                {
                    if (context._cancel)
                    {
                        break;
                    }
                }
                callback(axisView as ILineAxisView, context);
            }
        }
    }
}
