/*
 * Lays out a rectangular view whose children can be shifted by a scroll offset. When _canScroll
 * allows it, _drawView clips to the view's rectangle and renders children through a group built
 * from the viewport, the logical content size and the current offsets. _scrollTo then only updates
 * that group's offsets and flushes it, rather than rendering again. Every layout resets both
 * offsets to zero. Hit tests inside the viewport shift the point by the offsets so it lands in
 * content coordinates.
 */
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _ScrollableView<TOwnerView> : _RectangleLayoutView<TOwnerView>, IScrollableView where TOwnerView : class, IView
    {
        /// <summary>
        /// Current scroll offsets; zeroed by each layout and changed only by _scrollTo.
        /// </summary>
        private double _scrollX;
        private double _scrollY;

        public _ScrollableView(TOwnerView ownerView) : base(ownerView)
        {
            _scrollX = 0;
            _scrollY = 0;
        }

        public abstract ISize _getLogicSize();

        public virtual bool _canScroll()
        {
            return true;
        }

        /// <summary>
        /// Kept from the last scrollable render; stays null until then or when createGroup returns
        /// null, and in both cases _redraw does nothing.
        /// </summary>
        private IReferenceGroupRenderEngineElement _group = null;

        protected virtual void _redraw()
        {
            if (_group != null)
            {
                _group.offsetX = _scrollX;
                _group.offsetY = _scrollY;
                _group.flush();
            }
        }

        protected IRectangle _getViewport()
        {
            return this._getRectangle();
        }

        /// <summary>
        /// The base layout runs first, then scrolling goes back to the origin, so any new layout
        /// discards the previous offsets.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);
            _scrollX = 0;
            _scrollY = 0;
        }

        protected virtual void _renderScrollableContent(IRender render, IRenderContext context)
        {
            // The group gets the viewport, the full logical size and the current offsets, and
            // fills its content through the callback.
            var logicSize = this._getLogicSize();
            var viewport = _getViewport();
            _group = render.createGroup(
                "contentGroup", null, this._transform, viewport, logicSize.width, logicSize.height, _scrollX, _scrollY,
                (innerRender) =>
                {
                    _invokeBaseRenderContent(innerRender, context);
                }
                );

            // When no scroll group could be made, the children are drawn in a plain group with the
            // same transform and no offsets.
            if (_group == null)
            {
                render.drawGroup(
                    "contentGroup", null, this._transform,
                    (innerRender) =>
                    {
                        _invokeBaseRenderContent(innerRender, context);
                    });
            }
        }

        protected virtual void _renderNonScrollableContent(IRender render, IRenderContext context)
        {
            _invokeBaseRenderContent(render, context);
        }

        protected void _invokeBaseRenderContent(IRender render, IRenderContext context)
        {
            base._renderChildren(render, context);
        }

        /// <summary>
        /// The clipping region matches the view's rectangle, so shifted content outside the view is
        /// cut off.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (this._canScroll())
            {
                var rectangle = this._getRectangle();

                var clippingRegion =
                    RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rectangle.left, rectangle.top, rectangle.width, rectangle.height);

                render.drawGroup(
                    "contentViewBorderGroup", clippingRegion, null,
                    (innerRender) =>
                    {
                        _renderScrollableContent(innerRender, context);
                    });

                return;
            }

            this._renderNonScrollableContent(render, context);
        }

        /// <summary>
        /// Left empty so children are drawn only through _invokeBaseRenderContent, which calls the
        /// base version directly.
        /// </summary>
        protected override void _renderChildren(IRender render, IRenderContext context)
        {

        }

        /// <summary>
        /// Views on another z level return null. For example, with _scrollX at 50, a hit at x 10
        /// inside the viewport is tested at content x 60.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            var viewport = this._getViewport();
            if (viewport != null)
            {
                if (viewport.contains(point) == true)
                {
                    return _hitTestContent(
                        DrawingFactory.buildPoint(this._scrollX + point.x, this._scrollY + point.y),
                        currentZLevel,
                        prediction);
                }

                // Outside the viewport the base test runs with the point unshifted.
                return base._hitTest(point, currentZLevel, prediction);
            }

            return base._hitTest(point, currentZLevel, prediction);
        }

        protected virtual IHitTestResult _hitTestContent(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return base._hitTest(point, currentZLevel, prediction);
        }

        public double _getScrollX()
        {
            return this._scrollX;
        }

        public double _getScrollY()
        {
            return this._scrollY;
        }

        /// <summary>
        /// Does nothing when scrolling is disabled. Values are stored as given, with no clamping to
        /// the logical size, and a redraw happens only when at least one offset actually changes.
        /// </summary>
        public void _scrollTo(double x, double y)
        {
            bool isChanged = false;

            if (this._canScroll() == false)
            {
                return;
            }

            if (this._scrollX != x)
            {
                this._scrollX = x;
                isChanged = true;
            }

            if (this._scrollY != y)
            {
                this._scrollY = y;
                isChanged = true;
            }

            if (isChanged)
            {
                this._redraw();
            }
        }
    }
}
