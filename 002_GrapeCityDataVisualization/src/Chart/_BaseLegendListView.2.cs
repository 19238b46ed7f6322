/*
 * Lays out, measures, renders and hit-tests a list of legend views inside a legend layer, and
 * decides whether the list needs scrolling. Layout first measures each view, then adjusts those
 * sizes with width and height options aggregated across the group, then hands the results to
 * subclass and helper layouters. Subclasses set the orientation through _isVertical and place the
 * list through _layoutRectangle. A scrollable container owner is held between layouts; each layout
 * disposes it and creates a new one only when _canScroll holds, and dispose releases it along with
 * every legend view.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseLegendListView : _ScrollableView<ChartCore.ILegendLayerView>, ChartCore.ILegendListView
    {
        private ChartCore.IScrollableContainerOwner _scrollableContainerOwner = null;
        private readonly string _className = "legend-list";
        /// <summary>
        /// The minimum amount, in either dimension, by which the logic size must exceed the scroll
        /// rectangle before _canScroll reports true.
        /// </summary>
        private readonly double _scrollThreshold = ChartCore._Constants.c;
        /// <summary>
        /// The list that was passed to the constructor, stored without copying; every layout,
        /// render, hit-test and dispose pass works on it.
        /// </summary>
        private readonly List<ChartCore.ILegendView> _views;
        protected abstract bool _isVertical();
        protected abstract void _layoutRectangle(List<ISize> originalSizes, List<ISize> sizes, List<ChartCore.ILegendView> views, IRectangle containerRect, double allSpace);
        /// <summary>
        /// Registers this list as the internal parent of each legend view, so the views must not be
        /// shared with another list.
        /// </summary>
        public _BaseLegendListView(ChartCore.ILegendLayerView legendLayerView, List<ChartCore.ILegendView> legendViews) : base(legendLayerView)
        {
            var _this = this;
            this._className = "legend-list";
            this._scrollThreshold = ChartCore._Constants.c;
            this._views = legendViews;
            foreach (var view in legendViews)
            {
                view._internalParentView(_this);
            }
        }
        public ChartCore.IPlotAreaView _getPlotAreaView()
        {
            var _this = this;
            return _this._getLegendLayerView()._getPlotAreaView();
        }
        /// <summary>
        /// The visible scroll area is the overlap of the plot area and this view's own rectangle,
        /// so content outside the plot area counts as overflow.
        /// </summary>
        public IRectangle _getScrollRect()
        {
            var _this = this;
            return _RectangleUtility._intersectionOfRectangle(new IRectangle[] { _this._getPlotAreaView()._getRectangle(), _this._getRectangle() });
        }
        protected ChartCore.IScrollableContainerOwner _createScrollableContainerOwner()
        {
            var _this = this;
            return new _LegendListScrollableContainerOwner<ChartCore.ILegendListView>(_this);
        }
        public List<ChartCore.ILegendView> _legendViews()
        {
            var _this = this;
            return _this._views;
        }
        protected override string _getClassName()
        {
            var _this = this;
            return _this._className;
        }
        /// <summary>
        /// Takes the legend wrapping flag from the plot area's legend option first, then from the
        /// configuration-wide legend option, and defaults to true when neither sets it.
        /// </summary>
        protected bool _wrapping()
        {
            var _this = this;
            return _this._getPlotAreaView()._getDefinition()._plotAreaOption.legend?.wrapping ?? _this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.wrapping ?? true;
        }
        /// <summary>
        /// Aggregates the width options of all views into the largest width. Percentages are scaled
        /// by the plot area width: 0.5 with a plot width of 400 gives 200, and a second view at 150
        /// pixels leaves the result at 200. Views without a width option are skipped, and the
        /// result is null if every view skips.
        /// </summary>
        public double? _groupWidth()
        {
            var _this = this;
            List<GrapeCity.DataVisualization.Options.IValueOption> options = _this._legendViews().map(a => a._option.width);
            double? result = null;
            foreach (var option in options)
            {
                if (option is null)
                    continue;
                double? value = null;
                if (option.type == GrapeCity.DataVisualization.Options.ValueOptionType.Percentage)
                    value = option.value * _this._getPlotAreaView()._getRectangle().width;
                else if (option.type == GrapeCity.DataVisualization.Options.ValueOptionType.Pixel)
                    value = option.value;
                result = result.HasValue ? GrapeCity.DataVisualization.TypeScript.Math.max(new double?[] { result, value }) : value;
            }
            return result;
        }
        /// <summary>
        /// Uses the same per-view resolution as _groupWidth, but keeps the smallest max-width so
        /// that the tightest limit wins. For example, 300 pixels and 50% of 400 give 200.
        /// </summary>
        public double? _groupMaxWidth()
        {
            var _this = this;
            List<GrapeCity.DataVisualization.Options.IValueOption> options = _this._legendViews().map(a => a._option.maxWidth);
            double? result = null;
            foreach (var option in options)
            {
                if (option is null)
                    continue;
                double? value = null;
                if (option.type == GrapeCity.DataVisualization.Options.ValueOptionType.Percentage)
                    value = option.value * _this._getPlotAreaView()._getRectangle().width;
                else if (option.type == GrapeCity.DataVisualization.Options.ValueOptionType.Pixel)
                    value = option.value;
                result = result.HasValue ? GrapeCity.DataVisualization.TypeScript.Math.min(new double?[] { result, value }) : value;
            }
            return result;
        }
        /// <summary>
        /// Resolves height options like _groupWidth, but scales percentages by the plot area height
        /// and keeps the largest value.
        /// </summary>
        public double? _groupHeight()
        {
            var _this = this;
            List<GrapeCity.DataVisualization.Options.IValueOption> options = _this._legendViews().map(a => a._option.height);
            double? result = null;
            foreach (var option in options)
            {
                if (option is null)
                    continue;
                double? value = null;
                if (option.type == GrapeCity.DataVisualization.Options.ValueOptionType.Percentage)
                    value = option.value * _this._getPlotAreaView()._getRectangle().height;
                else if (option.type == GrapeCity.DataVisualization.Options.ValueOptionType.Pixel)
                    value = option.value;
                result = result.HasValue ? GrapeCity.DataVisualization.TypeScript.Math.max(new double?[] { result, value }) : value;
            }
            return result;
        }
        /// <summary>
        /// Resolves max-height options against the plot area height. Views without a max-height
        /// option are skipped, and the result is null if none sets one.
        /// </summary>
        public double? _groupMaxHeight()
        {
            var _this = this;
            List<GrapeCity.DataVisualization.Options.IValueOption> options = _this._legendViews().map(a => a._option.maxHeight);
            double? result = null;
            foreach (var option in options)
            {
                if (option is null)
                    continue;
                double? value = null;
                if (option.type == GrapeCity.DataVisualization.Options.ValueOptionType.Percentage)
                    value = option.value * _this._getPlotAreaView()._getRectangle().height;
                else if (option.type == GrapeCity.DataVisualization.Options.ValueOptionType.Pixel)
                    value = option.value;
                result = result.HasValue ? GrapeCity.DataVisualization.TypeScript.Math.max(new double?[] { result, value }) : value;
            }
            return result;
        }
        /// <summary>
        /// A list counts as scrollable only when it holds more than one legend view. This also
        /// turns off group-size inflation in _inflateLegendSize.
        /// </summary>
        protected bool _scrollable()
        {
            var _this = this;
            return _this._legendViews().Count > 1;
        }
        /// <summary>
        /// The scrollable check needs the rectangles from the latest layout, because _getLogicSize
        /// reads each view's placed rectangle. Example: a logic width of 500 against a scroll rect
        /// width of 420 scrolls if the threshold is at most 80.
        /// </summary>
        public override bool _canScroll()
        {
            var _this = this;
            if (!base._canScroll())
                return false;
            if (!_this._scrollable())
                return false;
            var rect = _this._getScrollRect();
            var size = _this._getLogicSize();
            if (size.width - rect.width >= _this._scrollThreshold)
                return true;
            return size.height - rect.height >= _this._scrollThreshold;
        }
        protected override void _layoutContent(ChartCore.IRender render, IRectangle rectangle, ChartCore.IRenderContext context)
        {
            var _this = this;
            // The base layout runs first, so that the rectangles read by _canScroll are current
            // before the container owner is rebuilt.
            base._layoutContent(render, rectangle, context);
            if (!(_this._scrollableContainerOwner is null))
            {
                // The owner from the previous layout is released before a new decision is made, so
                // at most one owner is alive at a time.
                _this._scrollableContainerOwner.dispose();
                _this._scrollableContainerOwner = null;
            }
            if (_this._canScroll())
            {
                _this._scrollableContainerOwner = _this._createScrollableContainerOwner();
            }
        }
        protected override void _layoutInnerContent(ChartCore.IRender render, IRectangle rectangle, ChartCore.IRenderContext context)
        {
            var _this = this;
            // Works on a clone with negative dimensions clamped to zero, so the caller's rectangle
            // is left unchanged.
            rectangle = rectangle.clone();
            if (rectangle.width < 0)
                rectangle.width = 0;
            if (rectangle.height < 0)
                rectangle.height = 0;
            List<ChartCore.ILegendView> views = _this._legendViews();
            var markerTypeOptionsSizes = _this._measureLegendSizes(views, render);
            List<ISize> originalSizes = markerTypeOptionsSizes[0];
            List<ISize> sizes = markerTypeOptionsSizes[1];
            // Total margin space is computed once and shared by the subclass layout and the type
            // layouter.
            double allSpace = _this._computeAllSpace(views, _this._isVertical());
            _this._layoutRectangle(originalSizes, sizes, views, rectangle, allSpace);
            var layouter = new _LegendTypesLayouter(_this._getVisibleSize(rectangle.size), _this._isVertical(), allSpace);
            layouter._layout(render, views);
            var layouter1 = _this._createLayouter(_this._getRectangle());
            // One rectangle at the origin is created for each inflated size, in view order, and
            // each is pushed to the orientation-specific layouter together with its view.
            List<IRectangle> rects = sizes.map(a => DrawingFactory.buildRectangle(0, 0, a.width, a.height));
            var count = views.Count;
            for (var i = 0; i < count; i++)
            {
                layouter1.push(views[i], rects[i]);
            }
            layouter1.layout();
            for (var i = 0; i < count; i++)
            {
                var rect = rects[i];
                // Each view sees its unadjusted measured size only while it lays itself out. The
                // value is cleared right away so it does not carry over to the next view or to
                // later users of the context.
                context._originalLegendSize = originalSizes[i];
                views[i]._layout(render, rect, context);
                context._originalLegendSize = null;
            }
        }
        /// <summary>
        /// Returns a clone of the container size, so overriding subclasses can shrink the visible
        /// area without changing the caller's size.
        /// </summary>
        protected virtual ISize _getVisibleSize(ISize container)
        {
            var _this = this;
            return container.clone();
        }
        /// <summary>
        /// Chooses _VLayouter when the list is vertical and _HLayouter otherwise, starting from
        /// this view's current rectangle.
        /// </summary>
        private ILegendListViewLayouter _createLayouter(IRectangle rectangle)
        {
            var _this = this;
            if (_this._isVertical())
                return new _VLayouter(rectangle);
            return new _HLayouter(rectangle);
        }
        /// <summary>
        /// Returns the measured size unchanged when there are several views. A single view has its
        /// cross dimension adjusted. In a vertical list, a measured width of 180 with a group
        /// max-width of 120 becomes 120; with no max-width but a group width of 200 it becomes 200.
        /// A max option takes priority over a fixed one, and only a fixed option can make the size
        /// larger.
        /// </summary>
        protected virtual ISize _inflateLegendSize(ISize origin, GrapeCity.DataVisualization.Options.ILegendOption option)
        {
            var _this = this;
            var newSize = origin.clone();
            if (_this._scrollable())
                return newSize;
            if (_this._isVertical())
            {
                var groupWidth = _this._groupWidth();
                var groupMaxWidth = _this._groupMaxWidth();
                if (groupMaxWidth != null)
                {
                    newSize.width = GrapeCity.DataVisualization.TypeScript.Math.min(newSize.width, (double)groupMaxWidth);
                }
                else if (groupWidth != null)
                {
                    newSize.width = (double)groupWidth;
                }
            }
            else
            {
                var groupHeight = _this._groupHeight();
                var groupMaxHeight = _this._groupMaxHeight();
                if (groupMaxHeight != null)
                {
                    newSize.height = GrapeCity.DataVisualization.TypeScript.Math.min(newSize.height, (double)groupMaxHeight);
                }
                else if (groupHeight != null)
                {
                    newSize.height = (double)groupHeight;
                }
            }
            return newSize;
        }
        /// <summary>
        /// Measures every view against the same fixed size. It returns two parallel lists, in view
        /// order: the raw measured sizes first and the inflated sizes second.
        /// </summary>
        private List<List<ISize>> _measureLegendSizes(List<ChartCore.ILegendView> views, ChartCore.IRender render)
        {
            var _this = this;
            var sizes = new List<ISize>();
            var originalSizes = new List<ISize>();
            var count = views.Count;
            for (var i = 0; i < count; i++)
            {
                var view = views[i];
                var size = view._measure(render, DrawingFactory.buildSize(31, 31))._size;
                originalSizes.push(size);
                size = _this._inflateLegendSize(size, view._option);
                sizes.push(size);
            }
            return new List<List<ISize>>() { originalSizes, sizes };
        }
        /// <summary>
        /// Maps the view's vertical alignment in a vertical list, or its horizontal alignment
        /// otherwise, to the bucket index used by _computeAllSpace.
        /// </summary>
        private double _alignmentIndex(ChartCore.ILegendView view)
        {
            var _this = this;
            return _this._isVertical() ? _VLayouter._alignmentIndex(view._option.vAlign) : _HLayouter._alignmentIndex(view._option.hAlign);
        }
        private double _computeAllSpace(List<ChartCore.ILegendView> views, bool isVertical)
        {
            var _this = this;
            // There is one bucket for each alignment index, and each view lands in the bucket its
            // alignment selects.
            var layouts = new List<List<ChartCore.ILegendView>>() { new List<ChartCore.ILegendView>(), new List<ChartCore.ILegendView>(), new List<ChartCore.ILegendView>() };
            foreach (var v in views)
            {
                layouts.get(_this._alignmentIndex(v)).push(v);
            }
            // The last bucket is reversed before the buckets are combined, so its views appear in
            // reverse order in the sequence whose margins are summed.
            layouts[2].reverse();
            List<ChartCore.ILegendView> comLayouts = new List<ChartCore.ILegendView>();
            foreach (var mes in layouts)
            {
                comLayouts.push(mes.toArray());
            }
            var program = new _LegendSeriesLayouter(comLayouts.map(a => a._margin()), isVertical);
            return program._allSpace();
        }
        /// <summary>
        /// Views in the order held by the list, skipping any whose position is none.
        /// </summary>
        protected override void _renderInnerContent(ChartCore.IRender render, IRectangle rectangle, ChartCore.IRenderContext context)
        {
            var _this = this;
            foreach (ChartCore.ILegendView legendView in _this._views)
            {
                if (legendView._position() == GrapeCity.DataVisualization.Chart.Components.Position.none)
                    continue;
                legendView._render(render, context);
            }
        }
        /// <summary>
        /// Measures from this view's top-left corner to the farthest right and bottom edges of the
        /// views, margins included. A view whose right edge is at 110 with a right margin of 5, in
        /// a list whose left is at 10, gives a width of 105. An empty list gives 0 by 0.
        /// </summary>
        public override ISize _getLogicSize()
        {
            var _this = this;
            var rect = _this._getRectangle();
            var views = _this._legendViews();
            if (views.Count == 0)
                return DrawingFactory.buildSize(0, 0);
            double width = 0, height = 0;
            double left = rect.left, top = rect.top;
            foreach (var legendView in views)
            {
                var viewRect = legendView._getRectangle();
                var _margin = legendView._margin();
                width = GrapeCity.DataVisualization.TypeScript.Math.max(width, viewRect.right + _margin.right - left);
                height = GrapeCity.DataVisualization.TypeScript.Math.max(height, viewRect.bottom + _margin.bottom - top);
            }
            return DrawingFactory.buildSize(width, height);
        }
        protected override ChartCore.IHitTestResult _hitTestContent(IPoint point, int currentZLevel, IPrediction<ChartCore.IHitTestResult> prediction)
        {
            var _this = this;
            // Tests a reversed copy of the views, the opposite of the render order, and returns
            // the first hit. Views positioned as none are skipped. If no view is hit, the base
            // result is used.
            foreach (ChartCore.ILegendView legendView in new List<ChartCore.ILegendView>(_this._views).concat().reverse())
            {
                if (legendView._position() == GrapeCity.DataVisualization.Chart.Components.Position.none)
                {
                    continue;
                }
                ChartCore.IHitTestResult hitTestResult = legendView._hitTest(point, currentZLevel, prediction);
                if (!(hitTestResult is null))
                {
                    return hitTestResult;
                }
            }
            return base._hitTestContent(point, currentZLevel, prediction);
        }
        public ChartCore.ILegendLayerView _getLegendLayerView()
        {
            var _this = this;
            return _this._owner;
        }
        /// <summary>
        /// Releases the scroll container owner and disposes every legend view, so this list owns
        /// the views it was given.
        /// </summary>
        public void dispose()
        {
            var _this = this;
            if (!(_this._scrollableContainerOwner is null))
            {
                _this._scrollableContainerOwner.dispose();
                _this._scrollableContainerOwner = null;
            }
            foreach (var view in _this._legendViews())
            {
                view.dispose();
            }
        }
    }
}
