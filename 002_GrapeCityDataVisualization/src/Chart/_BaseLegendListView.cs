/*
 * Lays out, renders, hit-tests and scrolls a group of legend views that share one legend layer.
 * Subclasses supply the orientation through _isVertical and the final placement through
 * _layoutRectangle. _layoutContent runs the base layout and then rebuilds the scrollable container
 * owner whenever _canScroll holds. _layoutInnerContent measures each legend, resizes it from the
 * group's width or height options (resolved against the plot area rectangle), stacks the legends
 * with a vertical or horizontal list layouter and lays each one out. Rendering and hit testing
 * skip legends whose position is None, and dispose releases the scroll owner and every legend.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base for legend lists; the layer view passed to the constructor becomes the owner returned
    /// by _getLegendLayerView.
    /// </summary>
    public abstract class _BaseLegendListView : _ScrollableView<ILegendLayerView>, ILegendListView
    {
        /// <summary>
        /// Exists only while the list can scroll; it is replaced on every _layoutContent and
        /// released in dispose.
        /// </summary>
        private IScrollableContainerOwner _scrollableContainerOwner = null;

        private readonly string _className = "";
        /// <summary>
        /// Minimum overflow, in either dimension, that _canScroll needs before it enables
        /// scrolling.
        /// </summary>
        private readonly double _requiredSpaceToScroll = 27;
        /// <summary>
        /// Holds the caller's list reference, so later changes the caller makes to that list are
        /// seen here.
        /// </summary>
        private readonly List<ILegendView> _innerLegendViews;

        /// <summary>
        /// Makes this list the parent of every legend it is given, so each legend can reach the
        /// list it belongs to.
        /// </summary>
        public _BaseLegendListView(ILegendLayerView legendLayerView, List<ILegendView> legendViews) : base(legendLayerView)
        {
            this._innerLegendViews = legendViews;
            foreach (var legend in legendViews)
            {
                legend._internalParentView(this);
            }
        }

        public IPlotAreaView _getPlotAreaView()
        {
            return this._getLegendLayerView()._getPlotAreaView();
        }

        /// <summary>
        /// The scrollable region is only the part of this list's rectangle that lies inside the
        /// plot area.
        /// </summary>
        public IRectangle _getScrollRect()
        {
            return _RectangleUtility._intersectionOfRectangle(this._getPlotAreaView()._getRectangle(), this._getRectangle());
        }

        protected IScrollableContainerOwner _createScrollableContainerOwner()
        {
            return new _LegendListScrollableContainerOwner<ILegendListView>(this);
        }

        public List<ILegendView> _legendViews()
        {
            return this._innerLegendViews;
        }

        protected override string _getClassName()
        {
            return this._className;
        }

        protected abstract bool _isVertical();

        //vertical
        protected bool _wrapping()
        {
            return this._getPlotAreaView()._getDefinition()._plotAreaOption.legend?.wrapping
                   ?? this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.wrapping
                   ?? true;
        }

        /// <summary>
        /// Percentage widths are multiplied by the plot area width, Pixel widths are used as is,
        /// and Auto yields no value. Legends with no width option are skipped. The first resolved
        /// value seeds the result and later ones keep the largest. Example: Pixel 120 and
        /// Percentage 0.25 on a 400-wide plot area give max(120, 100) = 120. Returns null when no
        /// legend sets a width.
        /// </summary>
        public double? _groupWidth()
        {
            var options = this._legendViews().map((legend) => legend._option.width);
            double? result = null;
            foreach (var value in options)
            {
                if (value != null)
                {
                    double? v = null;
                    switch (value.type)
                    {
                        case ValueOptionType.Percentage:
                            v = value.value * this._getPlotAreaView()._getRectangle().width;
                            break;
                        case ValueOptionType.Auto:
                            break;
                        case ValueOptionType.Pixel:
                            v = value.value;
                            break;
                    }

                    // An Auto entry that comes first leaves result null, so the next entry seeds
                    // it instead.
                    if (result == null)
                    {
                        result = v;
                    }
                    else
                    {
                        result = Math.max(result.Value, v ?? 0);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Resolves each maxWidth like _groupWidth, but keeps the smallest value once the result is
        /// seeded.
        /// </summary>
        public double? _groupMaxWidth()
        {
            var options = this._legendViews().map((legend) => legend._option.maxWidth);
            double? result = null;
            foreach (var value in options)
            {
                if (value != null)
                {
                    double? v = null;
                    switch (value.type)
                    {
                        case ValueOptionType.Percentage:
                            v = value.value * this._getPlotAreaView()._getRectangle().width;
                            break;
                        case ValueOptionType.Auto:
                            break;
                        case ValueOptionType.Pixel:
                            v = value.value;
                            break;
                    }

                    if (result == null)
                    {
                        result = v;
                    }
                    else
                    {
                        result = Math.min(result.Value, v ?? 0);
                    }
                }
            }

            return result;
        }

        //horizontal
        public double? _groupHeight()
        {
            var options = this._legendViews().map((legend) => legend._option.height);
            double? result = null;
            foreach (var value in options)
            {
                if (value != null)
                {
                    double? v = null;
                    switch (value.type)
                    {
                        case ValueOptionType.Percentage:
                            v = value.value * this._getPlotAreaView()._getRectangle().height;
                            break;
                        case ValueOptionType.Auto:
                            break;
                        case ValueOptionType.Pixel:
                            v = value.value;
                            break;
                    }

                    if (result == null)
                    {
                        result = v;
                    }
                    else
                    {
                        result = Math.max(result.Value, v ?? 0);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Resolves maxHeight against the plot area height and keeps the largest value, as
        /// _groupHeight does.
        /// </summary>
        public double? _groupMaxHeight()
        {
            var options = this._legendViews().map((legend) => legend._option.maxHeight);
            double? result = null;
            foreach (var value in options)
            {
                if (value != null)
                {
                    double? v = null;
                    switch (value.type)
                    {
                        case ValueOptionType.Percentage:
                            v = value.value * this._getPlotAreaView()._getRectangle().height;
                            break;
                        case ValueOptionType.Auto:
                            break;
                        case ValueOptionType.Pixel:
                            v = value.value;
                            break;
                    }

                    if (result == null)
                    {
                        result = v;
                    }
                    else
                    {
                        result = Math.max(result.Value, v ?? 0);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only a list with more than one legend is treated as scrollable; a single legend is
        /// resized instead (see _inflateLegendSize).
        /// </summary>
        protected bool _scrollable()
        {
            return this._legendViews().Count > 1;
        }

        /// <summary>
        /// Example: a logic width of 300 against a scroll width of 280 overflows by only 20, below
        /// 27, but a logic height of 200 against 160 overflows by 40, so scrolling is enabled.
        /// </summary>
        public override bool _canScroll()
        {
            if (base._canScroll() == false)
                return false;
            if (this._scrollable())
            {
                var scrollRect = this._getScrollRect();
                var logicSize = this._getLogicSize();
                return (logicSize.width - scrollRect.width >= this._requiredSpaceToScroll)
                       || (logicSize.height - scrollRect.height >= this._requiredSpaceToScroll);
            }

            return false;
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The base layout runs first because _canScroll reads this view's rectangle and its
            // legends' rectangles, which layout produces.
            base._layoutContent(render, rectangle, context);
            // Drops the owner from the previous layout so that a list which no longer overflows
            // ends up with none.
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

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Works on a copy so that clamping negative sizes to zero leaves the caller's
            // rectangle unchanged.
            rectangle = rectangle.clone();
            if (rectangle.width < 0)
            {
                rectangle.width = 0;
            }

            if (rectangle.height < 0)
            {
                rectangle.height = 0;
            }

            var legendViews = this._legendViews();
            // The margin space is computed before alignment because _LegendAligment needs it
            // together with the visible size.
            var allSpace = this._calculateAllSpace(legendViews, this._isVertical());
            var layouter = new _LegendAligment(this._getVisibleSize(rectangle.size), this._isVertical(), allSpace);
            layouter._align(render, legendViews);
            // Index 0 holds the measured sizes and index 1 the sizes after _inflateLegendSize;
            // both follow the order of legendViews.
            var sizes3D = this._measureLegendSizes(legendViews, render);
            var originalSizes = sizes3D[0];
            var sizes = sizes3D[1];
            this._layoutRectangle(originalSizes, sizes, legendViews, rectangle, allSpace);

            // The rectangles are built after _layoutRectangle, so they take the sizes as they
            // stand once the subclass has placed them. Each starts at the origin, and the list
            // layouter receives them in legend order.
            var realLayouter = this._createListLayouter(this._getRectangle());
            var rects = sizes.map((e) =>
                DrawingFactory.buildRectangle(0, 0, e.width, e.height)
            );
            var count = legendViews.Count;

            for (var _i = 0; _i < count; _i++)
            {
                realLayouter.push(legendViews[_i], rects[_i]);
            }

            realLayouter.layout();

            for (var _i = 0; _i < count; _i++)
            {
                var view = rects[_i];
                // The unadjusted measured size is exposed on the shared context only while this
                // legend lays itself out, then cleared so the next legend never sees a stale
                // value.
                context._originalLegendSize = originalSizes[_i];
                legendViews[_i]._layout(render, view, context);
                context._originalLegendSize = null;
            }
        }

        protected abstract void _layoutRectangle(List<ISize> originalSizes,
            List<ISize> sizes,
            List<ILegendView> views,
            IRectangle containerRect, double allSpace);

        /// <summary>
        /// By default the whole container is visible; subclasses can override this to narrow the
        /// size handed to the aligner.
        /// </summary>
        protected virtual ISize _getVisibleSize(ISize container)
        {
            return container.clone();
        }

        private ILegendListViewLayouter _createListLayouter(IRectangle rectangle)
        {
            if (this._isVertical())
            {
                return new _VerticalLegendListViewLayouter(rectangle);
            }

            return new _HorizontalLegendListViewLayouter(rectangle);
        }

        /// <summary>
        /// Returns the measured size untouched for multi-legend lists. For a single legend,
        /// maxWidth (vertical) or maxHeight (horizontal) caps the measured size, and only when no
        /// cap is set does width or height replace it. Example: a vertical legend measured 180 wide
        /// with maxWidth 150 becomes 150; with only width 200 it becomes 200.
        /// </summary>
        protected virtual ISize _inflateLegendSize(ISize origin, ILegendOption option)
        {
            var size = origin.clone();
            if (this._scrollable())
            {
                return size;
            }

            if (this._isVertical())
            {
                double? width = this._groupWidth(), maxWidth = this._groupMaxWidth();
                if (maxWidth != null)
                {
                    size.width = Math.min(size.width, maxWidth.Value);
                }
                else if (width != null)
                {
                    size.width = width.Value;
                }
            }
            else
            {
                var height = this._groupHeight();
                var maxHeight = this._groupMaxHeight();
                if (maxHeight != null)
                {
                    size.height = Math.min(size.height, maxHeight.Value);
                }
                else if (height != null)
                {
                    size.height = height.Value;
                }
            }


            return size;
        }

        private List<List<ISize>> _measureLegendSizes(List<ILegendView> views, IRender render)
        {
            List<ISize> originalSizes = new List<ISize>();
            List<ISize> sizes = new List<ISize>();
            var count = views.Count;
            for (var _i = 0; _i < count; _i++)
            {
                var v = views[_i];
                // Each legend is measured against a fixed 30 by 30 size.
                var originSize = v._measure(render, DrawingFactory.buildSize(30, 30))._size;
                originalSizes.push(originSize);
                var size = this._inflateLegendSize(originSize, v._option);
                sizes.push(size);
            }

            return new List<List<ISize>>()
            {
                originalSizes,
                sizes,
            };
        }

        /// <summary>
        /// Vertical lists align by vAlign and horizontal ones by hAlign, each mapped to an index by
        /// the matching layouter.
        /// </summary>
        private double _getAlignIndex(ILegendView view)
        {
            if (this._isVertical())
            {
                return _VerticalLegendListViewLayouter.getAlignValue(view._option.vAlign);
            }

            return _HorizontalLegendListViewLayouter.getAlignValue(view._option.hAlign);
        }

        /// <summary>
        /// Sorts the legends into three buckets by alignment index and reverses the third bucket.
        /// Each bucket is pushed into one list in bucket order, and the legends' margins go to
        /// _MarginVerticalCalculator for the given orientation. Its result is passed on as the
        /// total margin space.
        /// </summary>
        private double _calculateAllSpace(List<ILegendView> views, bool isVertical)
        {
            var sizes = new List<List<ILegendView>>()
            {
                new List<ILegendView>(),
                new List<ILegendView>(),
                new List<ILegendView>(),
            };

            foreach (var e in views)
            {
                sizes.get(this._getAlignIndex(e)).push(e);
            }

            sizes.get(2).reverse();

            var s = new List<ILegendView>();
            foreach (var v in sizes)
            {
                s.push(v.toArray());
            }

            var calculator = new _MarginVerticalCalculator(s.map((v) => v._margin()), isVertical);
            return calculator._calculate();
        }

        /// <summary>
        /// Legends draw in list order, so later legends are drawn over earlier ones.
        /// </summary>
        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            foreach (var v in this._innerLegendViews)
            {
                if (v._position() == LegendPosition.None)
                    continue;
                v._render(render, context);
            }
        }

        /// <summary>
        /// Measures the content extent from the container's top-left corner to the farthest right
        /// and bottom legend edges, margins included. Example: container left 100 and a legend
        /// right edge of 250 with right margin 10 give a width of 160. Both extents start at 0, so
        /// neither is ever negative, and an empty list is 0 by 0.
        /// </summary>
        public override ISize _getLogicSize()
        {
            var containerRect = this._getRectangle();
            var views = this._legendViews();
            if (views.Count == 0)
            {
                return DrawingFactory.buildSize(0, 0);
            }

            double maxRight = 0, maxBottom = 0;
            foreach (var legend in views)
            {
                var rect = legend._getRectangle();
                var margin = legend._margin();

                maxRight = Math.max(maxRight, rect.right + margin.right - containerRect.left);
                maxBottom = Math.max(maxBottom, rect.bottom + margin.bottom - containerRect.top);
            }

            return DrawingFactory.buildSize(maxRight, maxBottom);
        }

        protected override IHitTestResult _hitTestContent(
            IPoint point,
            int currentZLevel,
            IPrediction<IHitTestResult> prediction)
        {
            IHitTestResult hitTestResult = null;
            // concat copies the list before reversing, so the stored order used for rendering
            // stays intact. The last-drawn legend is tested first, and the base hit test runs only
            // if no legend is hit.
            foreach (var legendView in this._innerLegendViews.concat().reverse())
            {
                if (legendView._position() == LegendPosition.None)
                    continue;
                hitTestResult = legendView._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                {
                    return hitTestResult;
                }
            }

            return base._hitTestContent(point, currentZLevel, prediction);
        }

        public ILegendLayerView _getLegendLayerView()
        {
            return this._owner;
        }

        /// <summary>
        /// Releases the scroll owner first, then each legend in list order.
        /// </summary>
        public void dispose()
        {
            if (this._scrollableContainerOwner != null)
            {
                this._scrollableContainerOwner.dispose();
                this._scrollableContainerOwner = null;
            }

            foreach (var legend in this._legendViews())
            {
                legend.dispose();
            }
        }
    }
}
