/*
 * Serves as a base for views that fill a rectangle, with optional paddings inset from it.
 * Measuring passes the suggested size minus the paddings to the inner-content hook, then adds the
 * paddings back to the size that hook reports. Layout stores the given rectangle, insets it by the
 * same paddings, and passes the inner rectangle to the inner layout hook. Rendering children
 * reuses the inner rectangle saved by the last layout. Before any layout, both rectangles are the
 * shared read-only default. A view only counts as visible when its rectangle has a positive width
 * and height.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _RectangleLayoutView<TOwnerView>  : _BaseView<TOwnerView>, IRectangleView, IRectangleViewMetrics, IRectangleLayoutView
        where TOwnerView : IView
    {
        /// <summary>
        /// Outer rectangle from the last _layout call, read by _getRectangle and _isVisible.
        /// </summary>
        IRectangle _rectangle;

        protected IRectangle _innerRectangle;

        public _RectangleLayoutView(TOwnerView ownerView): base(ownerView)
        {
            _rectangle = _Rectangle.ReadOnlyRect;
            _innerRectangle = _Rectangle.ReadOnlyRect;
        }

        #region IRectangleLayoutView
        /// <summary>
        /// Returning null means no padding: _measure adds nothing to the size, and
        /// _calculateInnerRectangle returns the outer rectangle itself.
        /// </summary>
        protected virtual IPaddingOption _paddings()
        {
            return null;
        }

        public virtual IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            // A null size becomes default width and height. A given size is cloned, so the padding
            // subtraction below works on that clone rather than on the caller's object.
            if (suggestedSize == null)
            {
                suggestedSize = DrawingFactory.buildSize(DoubleValue.Default, DoubleValue.Default);
            }
            else
            {
                suggestedSize = suggestedSize.clone();
            }

            var paddings = _paddings();
            ISize size = DrawingFactory.buildSize(0, 0);

            if (paddings != null)
            {
                // Missing sides count as zero. Example: paddings of left 5, right 5, top 2 and
                // bottom 3 on a suggested 100 x 50 give the content 90 x 45 to measure, and 10 x 5
                // is added to its result.
                double lv, tv, rv, bv;
                if (paddings.left != null) { lv = paddings.left.value; } else { lv = DoubleValue.Zero; };
                if (paddings.top != null) { tv = paddings.top.value; } else { tv = DoubleValue.Zero; };
                if (paddings.right != null) { rv = paddings.right.value; } else { rv = DoubleValue.Zero; };
                if (paddings.bottom != null) { bv = paddings.bottom.value; } else { bv = DoubleValue.Zero; };

                size.height += tv + bv;
                size.width += lv + rv;

                suggestedSize.width -= lv + rv;
                suggestedSize.height -= tv + bv;
            }

            var result = _measureInnerContent(render, suggestedSize);

            // The returned size is the paddings plus what the content reports, whether or not it
            // fits the suggested size.
            size.width += result._size.width;
            size.height += result._size.height;

            return new _RectangleViewMetricsResult(size);
        }

        protected virtual IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            return new _RectangleViewMetricsResult(DrawingFactory.buildSize(0, 0));
        }

        public virtual void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The rectangle is stored before content layout, so _getRectangle already returns it
            // while the content hooks run.
            this._setRectangle(rectangle);
            this._layoutContent(render, rectangle, context);
        }

        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Kept in a field because _renderChildren later renders with this same inner
            // rectangle.
            this._innerRectangle = this._calculateInnerRectangle(render, rectangle);

            _layoutInnerContent(render, this._innerRectangle, context);

        }

        protected virtual void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
        }

        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            _renderInnerContent(render, this._innerRectangle, context);
        }

        protected virtual void _renderInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
        }
        /// <summary>
        /// 计算内部区域矩形
        /// 
        /// 给定矩形和 padding 定义
        /// 通过 矩形的宽度 - padding 的右边 - padding 的左边 得到内部区域的宽度
        /// 通过 矩形的高度 - padding 的下边 - padding 的上边 得到内部区域的高度
        /// 通过 padding 的左边 + 矩形的左边 得到内部区域的 left
        /// 通过 padding 的上边 + 矩形的顶部 得到内部区域的 top
        /// </summary>
        protected virtual IRectangle _calculateInnerRectangle(IRender render, IRectangle rectangle)
        {
            var paddings = _paddings();
            if (paddings == null)
            {
                return rectangle;
            }

            double l, t, r, b;
            if (paddings.left != null) { l= paddings.left.value; } else { l = DoubleValue.Zero; };
            if (paddings.top != null) { t= paddings.top.value; } else { t = DoubleValue.Zero; };
            if (paddings.right != null) { r= paddings.right.value; } else { r = DoubleValue.Zero; };
            if (paddings.bottom != null) { b= paddings.bottom.value; } else { b = DoubleValue.Zero; };

            // Example: a rectangle at (10, 20) sized 200 x 100, with paddings of l 5, t 4, r 6 and
            // b 8, gives an inner rectangle at (15, 24) sized 189 x 88.
            var innerRect = DrawingFactory.buildRectangle(rectangle.left + l, rectangle.top + t, rectangle.width - l - r, rectangle.height - t - b);
            return innerRect;
        }
        public IRectangle _getRectangle()
        {
            return _rectangle;
        }
        public void _setRectangle(IRectangle rectangle)
        {
            // Keeps the result of clone(), so _getRectangle returns that clone rather than the
            // object that was passed in.
            _rectangle = rectangle.clone();
        }
        #endregion IRectangleLayoutView

        public override bool _isVisible()
        {
            var rect = _getRectangle();
            // A zero or negative width or height makes the view invisible before the base
            // visibility check is reached. The default rectangle in place before layout goes
            // through this same test.
            if (rect.width <= 0 || rect.height <= 0)
            {
                return false;
            }

            return base._isVisible();
        }
    }
}
