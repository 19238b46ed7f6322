/*
 * Renders a rectangular layout view whose children are drawn inside a clipped, offset group so
 * that they can be scrolled. _drawView clips to the view's rectangle and hands off to
 * _renderScrollableContent, which asks the render for a group sized by _getLogicSize and offset by
 * the current scroll values. When createGroup returns null it falls back to a plain group, and in
 * both paths the children are drawn through _invokeBaseRenderContent because _renderChildren is
 * emptied out. The kept group lets _scrollTo move its offsets and flush it through _redraw. Layout
 * resets both scroll values to zero, and hit tests inside the viewport are shifted by the scroll
 * amounts before they reach the content.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Charts;
using GrapeCity.DataVisualization.Chart.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    ///可滚动视图的基类。
    /// </summary>
    /// <typeparam name="TOwnerView"></typeparam>
    [InlineIntf("I_ScrollableView")]
    public abstract class _ScrollableView<TOwnerView> : _RectangleLayoutView<TOwnerView>, IScrollableView where TOwnerView : class, IView
    {
        /// <summary>
        /// 创建可滚动视图的基类的实例。
        /// </summary>
        public _ScrollableView(TOwnerView ownerView) :
            base(ownerView)
        {
            scrollX = 0;
            scrollY = 0;
            _contentGroup = null;
        }

        /// <summary>
        /// Current scroll offsets; they start at zero, are reset to zero on every layout and change
        /// otherwise only through _scrollTo.
        /// </summary>
        private double scrollX;
        private double scrollY;
        /// <summary>
        /// Group returned by createGroup in the last scrollable render; it stays null before any
        /// such render or when createGroup returned null, and then _redraw does nothing.
        /// </summary>
        private IReferenceGroupRenderEngineElement _contentGroup;

        /// <summary>
        /// 获取可滚动内容的大小。当该大小超出_RectangleLayoutView::_layoutSize时，可滚动视图会被激活。
        /// </summary>
        /// <returns></returns>
        public abstract ISize _getLogicSize();

        /// <summary>
        /// 检查是否可以滚动。
        /// </summary>
        /// <returns></returns>
        public virtual bool _canScroll()
        {
            // Returning false makes _drawView draw the children directly without clipping and
            // makes _scrollTo ignore every request.
            return true;
        }

        /// <summary>
        /// 刷新显示。
        /// </summary>
        protected virtual void _redraw()
        {
            // Only the stored group's offsets are updated before flush; this method does not
            // render the children again.
            if (_contentGroup != null)
            {
                _contentGroup.offsetX = scrollX;
                _contentGroup.offsetY = scrollY;
                _contentGroup.flush();
            }
        }

        /// <summary>
        /// 获取视图。
        /// </summary>
        /// <returns></returns>
        protected IRectangle _getViewport()
        {
            return _getRectangle();
        }

        /// <summary>
        /// 布局内容。
        /// </summary>
        /// <param name="render"></param>
        /// <param name="rectangle"></param>
        /// <param name="context"></param>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);
            //修正可滚动视图位置，防止溢出。
            scrollX = 0;
            scrollY = 0;
        }

        /// <summary>
        /// 渲染可滚动内容。
        /// </summary>
        /// <param name="render"></param>
        /// <param name="context"></param>
        protected virtual void _renderScrollableContent(IRender render, IRenderContext context)
        {
            // The content size and the visible viewport are passed separately so the group can
            // hold content larger than the area it shows.
            var size = _getLogicSize();
            var viewport = _getViewport();

            _contentGroup = render.createGroup(
                "",
                null,
                _transform,
                viewport,
                size.width,
                size.height,
                scrollX,
                scrollY,
                a =>
                {
                    _invokeBaseRenderContent(a, context);
                }
            );
            // When createGroup returns null, the children are drawn in an ordinary group with the
            // same transform and no scroll offset, and _redraw then has no group to update.
            if (_contentGroup == null)
            {
                render.drawGroup(
                    "",
                    null,
                    _transform,
                    a =>
                    {
                        _invokeBaseRenderContent(a, context);
                    }
                );
            }
        }

        /// <summary>
        /// 渲染不可滚动内容。
        /// </summary>
        /// <param name="render"></param>
        /// <param name="context"></param>
        protected virtual void _renderNonScrollableContent(IRender render, IRenderContext context)
        {
            _invokeBaseRenderContent(render, context);
        }

        /// <summary>
        /// 渲染当前对象内容。
        /// </summary>
        /// <param name="render"></param>
        /// <param name="context"></param>
        protected void _invokeBaseRenderContent(IRender render, IRenderContext context)
        {
            // Calls the base class's _renderChildren directly, bypassing the empty override below,
            // so children are drawn only through the paths chosen in _drawView.
            base._renderChildren(render, context);
        }

        /// <summary>
        /// 渲染_RectangleLayoutView。
        /// </summary>
        /// <param name="render"></param>
        /// <param name="context"></param>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_canScroll())
            {
                //根据rectangle的边界创建一个clippingRegion。
                var rect = _getRectangle();
                var clippingRegion = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(
                    rect.left,
                    rect.top,
                    rect.width,
                    rect.height
                );
                // The clipping group carries no transform; the view's _transform is applied on the
                // inner content group instead.
                render.drawGroup(
                    "",
                    clippingRegion,
                    null,
                    (a) =>
                    {
                        _renderScrollableContent(a, context);
                    }
                );
            }
            else
            {
                // Views that cannot scroll draw their children straight into the given render,
                // with no clipping or offset.
                _renderNonScrollableContent(render, context);
            }
        }

        /// <summary>
        /// 渲染子项。
        /// </summary>
        /// <param name="render"></param>
        /// <param name="context"></param>
        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            //_ScrollableView的内容是不可以直接显示到_RectangleLayoutView，而是需要经过变换。
            //所以这个_renderChildren是非法的，改为在_drawView中处理。
        }

        /// <summary>
        /// 命中测试。
        /// </summary>
        /// <param name="point"></param>
        /// <param name="currentZLevel"></param>
        /// <param name="prediction"></param>
        /// <returns></returns>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Views on a different z-level are never hit, wherever the point lies.
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            var viewport = _getRectangle();
            if (viewport != null && viewport.contains(point))
            {
                //该子对象的_hitTestTransform，要指向内部的offset才对。
                //绝大部分情况下这个Node.l和Node.t都为0，所以可以直接减去scrollX和scrollY。
                var p = DrawingFactory.buildPoint(scrollX + point.x, scrollY + point.y);
                // Example: with scrollX 40 and scrollY 0, a point at (100, 20) is tested against
                // the content at (140, 20).
                return _hitTestContent(p, currentZLevel, prediction);
            }
            else
            {
                // Points outside the viewport, and every point when there is no rectangle, go to
                // the base hit test unshifted.
                return base._hitTest(point, currentZLevel, prediction);
            }
        }

        /// <summary>
        /// 命中测试。
        /// </summary>
        /// <param name="point"></param>
        /// <param name="currentZLevel"></param>
        /// <param name="prediction"></param>
        /// <returns></returns>
        protected virtual IHitTestResult _hitTestContent(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // By default the shifted point goes to the base hit test; overrides can test the
            // content in their own way.
            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// 获取X方向的滚动值。
        /// </summary>
        /// <returns></returns>
        public double _getScrollX()
        {
            return scrollX;
        }
        /// <summary>
        /// 获取Y方向的滚动值。
        /// </summary>
        /// <returns></returns>
        public double _getScrollY()
        {
            return scrollY;
        }

        /// <summary>
        /// 滚动到指定的位置。
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void _scrollTo(double x, double y)
        {
            // Each axis is compared on its own, so _redraw runs only when at least one value
            // changed; for example _scrollTo(0, 0) right after layout does nothing.
            var isChanged = false;
            if (!_canScroll())
            {
                return;
            }
            if (scrollX != x)
            {
                scrollX = x;
                isChanged = true;
            }
            if (scrollY != y)
            {
                scrollY = y;
                isChanged = true;
            }
            if (isChanged)
            {
                _redraw();
            }
        }
    }
}
