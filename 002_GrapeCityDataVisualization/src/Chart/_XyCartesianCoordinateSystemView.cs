/*
 * Lays out and draws an Xy Cartesian coordinate system. A layout policy places the plot area, and
 * the axes are gathered into horizontal and vertical axis lists and laid out. Grid lines are then
 * checked against perpendicular axis lines before the base class lays out the plot content. When a
 * view-size policy changes the horizontal or vertical view size, the layout policy runs a second
 * time with the new sizes. A plot-area rectangle shape built during layout is drawn later outside
 * the label pass, and scrolling is handled by an Xy scrollable container owner.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XyCartesianCoordinateSystemView<TOwnerView>:
        _BaseCartesianCoordinateSystemView<TOwnerView>,
        IXyCartesianCoordinateSystemView
        where TOwnerView : class, ILayoutView
    {
        public _XyCartesianCoordinateSystemView(
            TOwnerView ownerView,
            ICoordinateSystemDefinition coordinateSystemDefinition):
            base(ownerView, coordinateSystemDefinition)
        {
        }

        /// <summary>
        /// Set in _layoutContent when the inner plot style has a visible fill or a positive stroke;
        /// _renderCartesianSystem draws it only when not null.
        /// </summary>
        private IRectangleGraphicsShape _plotRectRenderer;

        /// <summary>
        /// Asks the built-in view-size policy for new sizes given the plot logic rectangle and
        /// reports whether layout must run again. A zero from the policy counts as no change for
        /// that direction, but once either direction changes, both returned values are stored,
        /// including a zero.
        /// </summary>
        private bool _needLayoutAxes(IRectangle axesAreaRect)
        {
            var currentHorizontalSize = _getHorizontalViewSize();

            var currentVerticalSize = _getVerticalViewSize();
            
            var viewSizePolicy = _BuildInViewSizeBuilderCollection._defaultBuildInViewSizeBuilders()._viewSizePolicy(_getLayoutView(), null, _definition._pluginCollection);

            // Without a policy the current sizes stand and no second layout pass happens.
            if (viewSizePolicy == null)
            {
                return false;
            }

            var horizontalViewSize = viewSizePolicy.horizontalViewSize(currentHorizontalSize, _getLayoutView(), axesAreaRect.width);

            var verticalViewSize = viewSizePolicy.verticalViewSize(currentVerticalSize, _getLayoutView(), axesAreaRect.height);

            // E.g. current 800 and policy 1200 is a change; a policy result of 0 or 800 is not.
            var horizontalChanged = horizontalViewSize != 0 && horizontalViewSize != currentHorizontalSize;

            var verticalChanged = verticalViewSize != 0 && verticalViewSize != currentVerticalSize;
            
            if (!horizontalChanged && !verticalChanged)
            {
                return false;
            }

            _setHorizontalViewSize(horizontalViewSize);

            _setVerticalViewSize(verticalViewSize);

            return true;
        }

        /// <summary>
        /// Passes the current scrollbar visibility flags to the Xy container owner, which scrolls
        /// the plot list and both axis lists together.
        /// </summary>
        protected override IScrollableContainerOwner _createScrollableContainerOwner()
        {
            return new _XyCartesianCoordinateSystemScrollableContainerOwner<IXyCartesianCoordinateSystemView>(this, _horizontalScrollbarVisible, _verticalScrollbarVisible);
        }

        protected override ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy()
        {
            return new _DefaultXyCartesianCoordinateSystemViewLayoutPolicy();
        }

        protected override void _layoutContent(
            IRender render,
            IRectangle rectangle,
            IRenderContext context)
        {
            var _renderRect = rectangle.clone();

            var layoutPolicy = _getLayoutPolicy();

            var layoutResult = layoutPolicy._layoutCoordinateSystem(render, rectangle, context, this);

            var plotLogicRect = layoutResult._plotLogicRect;

            // The first pass yields the plot logic rectangle the size policy needs; if sizes
            // change, the second pass lays out again with them.
            if (plotLogicRect != null && _needLayoutAxes(plotLogicRect))
            {
                layoutResult = layoutPolicy._layoutCoordinateSystem(render, rectangle, context, this);

                plotLogicRect = layoutResult._plotLogicRect;
            }

            if (plotLogicRect != null)
            {
                var innerStyle = _getInnerStyle();

                // The shape is built only if something would show: a non-transparent fill or a
                // stroke wider than zero.
                if (!_ColorUtility._isTransparent(innerStyle.fill) ||
                    (innerStyle.strokeWidth != null && innerStyle.strokeWidth > 0))
                {
                    _plotRectRenderer = new _RectangleGraphicsShape(plotLogicRect.left, plotLogicRect.top, plotLogicRect.width, plotLogicRect.height, innerStyle);
                }
            }

            // When present, the policy's plot rectangle replaces the incoming rectangle for the
            // scrolling axis layout and for the base content layout.
            if (layoutResult._plotRect != null)
            {
                _renderRect = layoutResult._plotRect;
            }

            var xAxisListView = _horizontalAxesView();

            var yAxisListView = _verticalAxesView();

            // Both axis lists are rebuilt on every layout and hold only axes whose scale model has
            // a scale.
            xAxisListView._clear();

            yAxisListView._clear();

            _getHorizontalAxisViews()
                .filter(a => a._scaleModel._hasScale())
                .forEach(axisView => xAxisListView._add(axisView));

            _getVerticalAxisViews()
                .filter(a => a._scaleModel._hasScale())
                .forEach(axisView => yAxisListView._add(axisView));

            // Without scrolling, each axis list gets the whole rectangle; with scrolling, vertical
            // axes are limited to the plot's vertical span and horizontal axes to its horizontal
            // span.
            if (!_canScroll())
            {
                yAxisListView._layout(render, rectangle.clone(), context);

                xAxisListView._layout(render, rectangle.clone(), context);
            }
            else
            {
                // The largest top margin among the vertical line axes extends their band upward;
                // e.g. plot top 50, height 300 and margin 8 give top 42 and height 308.
                var axisTopMargin = 0.0;

                _getVerticalAxisViews().filter(a => a._scaleModel._hasScale()).forEach(a =>
                {
                    if (a is ILineAxisView lineAxisView)
                    {
                        axisTopMargin = Math.max(axisTopMargin, lineAxisView._getTopMargin());
                    }
                });

                var horizontalLayoutRect = rectangle.clone();

                horizontalLayoutRect.top = _renderRect.top - axisTopMargin;

                horizontalLayoutRect.height = _renderRect.height + axisTopMargin;

                yAxisListView._layout(render, horizontalLayoutRect, context);

                var verticalLayoutRect = rectangle.clone();

                verticalLayoutRect.left = _renderRect.left;

                verticalLayoutRect.width = _renderRect.width;

                xAxisListView._layout(render, verticalLayoutRect, context);
            }

            _renderGridlinesViews(render);

            // Receives the plot rectangle rather than the full rectangle whenever the policy
            // supplied one.
            base._layoutContent(render, _renderRect, context);
        }

        /// <summary>
        /// Starts with no fill and the default border stroke, then lets the plot-area option's
        /// innerPlotAreaStyle override them.
        /// </summary>
        private IStyle _getInnerStyle()
        {
            var style = _StyleUtility._buildStyle();

            _StyleUtility._applyFill(style, _CssColor._none());

            _StyleUtility._applyStrokeStyle(style, _ViewUtility._defaultBorderStyle());

            _OptionUtility._applyStyleOption(style, _getCoordinateSystemDefinition()._getPlotAreaOption().innerPlotAreaStyle);

            return style;
        }

        /// <summary>
        /// Collects the axis-line positions of horizontal and of vertical axes, then hands each
        /// axis's major and minor grid line views to _unvisualizeGridline with the positions taken
        /// from the axes of the other direction.
        /// </summary>
        private void _renderGridlinesViews(IRender render)
        {
            var xAxes = _getHorizontalAxisViews().asArray<ILineAxisView>();
            var yAxes = _getVerticalAxisViews().asArray<ILineAxisView>();

            var horizontalGridLinesPosition = new System.Collections.Generic.List<double>();
            var verticalGridLinesPosition = new System.Collections.Generic.List<double>();

            xAxes.forEach(_axis =>
            {
                var position = _axis._getAxisLinePosition(render);
                
                // Axes without an axis-line position add nothing to the lists.
                if (position != null)
                {
                    verticalGridLinesPosition.push(position.Value);
                }
            });

            yAxes.forEach(_axis =>
            {
                var position = _axis._getAxisLinePosition(render);
                
                if (position != null)
                {
                    horizontalGridLinesPosition.push(position.Value);
                }
            });

            // Grid lines of horizontal axes are checked against the positions from vertical axes,
            // and the loop below does the reverse.
            xAxes.forEach(_axis =>
            {
                _axis._majorGridLineViews().forEach(_lineView =>
                {
                    _lineView._unvisualizeGridline(horizontalGridLinesPosition);
                });
                _axis._minorGridLineViews().forEach(_lineView =>
                {
                    _lineView._unvisualizeGridline(horizontalGridLinesPosition);
                });
            });

            yAxes.forEach(_axis =>
            {
                _axis._majorGridLineViews().forEach(_lineView =>
                {
                    _lineView._unvisualizeGridline(verticalGridLinesPosition);
                });
                _axis._minorGridLineViews().forEach(_lineView =>
                {
                    _lineView._unvisualizeGridline(verticalGridLinesPosition);
                });
            });
        }

        /// <summary>
        /// The plot-area shape is drawn only in the non-label pass and only if layout created it.
        /// </summary>
        public override void _renderCartesianSystem(IRender render, IRenderContext context)
        {
            if (!context._renderLabel)
            {
                _plotRectRenderer?._draw(render);
            }
        }

        /// <summary>
        /// Returns the same string as _XyCartesianCoordinateSystemConstants._layoutType; derived
        /// views can override it.
        /// </summary>
        public virtual string _getLayoutType()
        {
            return "Xy";
        }

        /// <summary>
        /// Calls the callback for each horizontal axis view in order, cast to ILineAxisView, so
        /// views that are not line axes arrive as null. A non-null context whose _cancel is true
        /// stops the walk before the next axis; a null context never cancels.
        /// </summary>
        public void _traverseHorizontalAxisView<TContext>
            (ITraverseCallbackWithContext<ILineAxisView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            foreach (var axisView in _getHorizontalAxisViews())
            {
                if (context != null)
                {
                    if (context._cancel)
                    {
                        return;
                    }
                }

                callback(axisView as ILineAxisView, context);
            }
        }

        /// <summary>
        /// Same walk and cancellation rule as the horizontal traversal, over the vertical axis
        /// views.
        /// </summary>
        public void _traverseVerticalAxisView<TContext>
            (ITraverseCallbackWithContext<ILineAxisView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            foreach (var axisView in _getVerticalAxisViews())
            {
                if (context != null)
                {
                    if (context._cancel)
                    {
                        return;
                    }
                }

                callback(axisView as ILineAxisView, context);
            }
        }
    }
}
