/*
 * Draws one chart legend as a box holding a title and a content block. Settings are looked up in
 * three places: this legend's own option, the plot area's legend option and the global
 * configuration's legend option. Measuring takes the title out of the suggested size, measures the
 * content and then adds the title back, keeping the content-only size for layout. Layout places
 * the title, gives the content the space that is left and works out a scroll rectangle and a
 * scroll content size. A scrollable container owner is created only when the content is larger
 * than that rectangle by at least `_scrollOffset`. The parent list view must be attached through
 * `_internalParentView` before measuring, layout or rendering, because scrolling checks and
 * clipping rectangles ask it for its rectangle and its list of legend views.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base view for one legend, generic over its data model. Subclasses supply the content view
    /// through `_createContentView` and do their content drawing in `_renderLegendContent`, which
    /// is empty here.
    /// </summary>
    public abstract class _BaseLegendView<TLegendDataModel>
       : _RectangleView<IPlotAreaView>,
       ILegendView
        where TLegendDataModel : class, ILegendDataModel
    {
        #region private

        /// <summary>
        /// Built at the end of each layout, but only when `_canScroll` is true. It is disposed and
        /// set to null before every new decision, when the layout rectangle is empty and in
        /// `dispose`.
        /// </summary>
        private IScrollableContainerOwner _scrollableContainerOwner;

        /// <summary>
        /// The GUID suffix gives each legend instance its own clip group name for `drawGroup`.
        /// </summary>
        private readonly string _viewClipName;

        /// <summary>
        /// Created once in the constructor and reused for measuring, layout, rendering, hit testing
        /// and label traversal.
        /// </summary>
        private readonly ILegendTitleView _legendTitleView;

        //内容view
        private ILegendContentView _legendContentView;

        //滚动区域
        private IRectangle _scrollRect;
        /// <summary>
        /// Gives direct access to the scroll rectangle that `_layoutInnerContent` builds from the
        /// title, content and padding edges.
        /// </summary>
        public IRectangle __scrollRect { get => _scrollRect; set => _scrollRect = value; }

        //滚动summary尺寸
        private ISize _scrollContentSize;

        //滚动相关
        private readonly double _defaultTitleSpace = 2 * 29d / 3;
        /// <summary>
        /// Used as a threshold. `_canScroll` needs the content to be at least this much larger than
        /// the visible scroll rectangle in width or height, and layout compares against it when
        /// deciding whether to add trailing padding.
        /// </summary>
        private readonly double _scrollOffset = 9;

        /// <summary>
        /// Taken from `data._kind()` when the view is built and exposed as the double `kind`.
        /// </summary>
        private readonly int _type;
        /// <summary>
        /// Called lazily by `_contentView` on first use, so the content view is never built before
        /// it is needed.
        /// </summary>
        protected abstract ILegendContentView _createContentView();

        #endregion private

        #region ILegendView

        /// <summary>
        /// The legend's data model. It supplies the labels for the default title, the definition
        /// and the refresh behaviour.
        /// </summary>
        protected readonly TLegendDataModel _data;

        /// <summary>
        /// Caches the title. `_getTitle` computes it once and returns the stored value on every
        /// later call.
        /// </summary>
        private string _title;

        /// <summary>
        /// Set during `_measureInnerContent` to a clone of the measured title size.
        /// </summary>
        private ISize _titleSize;

        /// <summary>
        /// The content block's measured size without the title. `_measureInnerContent` sets it and
        /// `_layoutInnerContent` uses it as the starting size for the scroll content.
        /// </summary>
        private ISize _contentLogicSizeValue;

        /// <summary>
        /// Backing field for `_option`. It is assigned once in the constructor from the data
        /// model's legend option.
        /// </summary>
        private ILegendOption _legendOption;

        //ViewModel与parent的关系
        private ILegendListView _parentListView;

        /// <summary>
        /// When `_createTitleView` runs, `_option` has already been set but `_data` and `_type`
        /// have not been assigned yet.
        /// </summary>
        public _BaseLegendView(IPlotAreaView plotAreaView, TLegendDataModel data)
            : base(plotAreaView)
        {
            this._viewClipName = $"LegendView_{Guid.NewGuid()}";
            this._option = data._getLegendOption();
            this._legendTitleView = this._createTitleView();
            this._data = data;
            this._type = data._kind();
        }

        /// <summary>
        /// Builds the title view and passes this legend as its owner.
        /// </summary>
        protected ILegendTitleView _createTitleView()
        {
            return new _LegendTitleView(this);
        }

        /// <summary>
        /// Wraps this legend in a scrollable container owner. `_layoutInnerContent` calls it only
        /// after `_scrollRect` and `_scrollContentSize` are set and `_canScroll` has agreed.
        /// </summary>
        protected IScrollableContainerOwner _createScrollableContainerOwner()
        {
            return new _LegendScrollableContainerOwner<ILegendView>(
                this,
                true,
                true
            );
        }
        /// <summary>
        /// Passes the call through to the data model's definition.
        /// </summary>
        public ILegendDefinition _getDefinition()
        {
            return this._data._getDefinition();
        }

        /// <summary>
        /// Hands the plot area view to the data model so the data model does the refreshing.
        /// </summary>
        public void _refresh()
        {
            this._data._refresh(this._getPlotAreaView());
        }

        /// <summary>
        /// Title size from the latest measure pass; the clipped width and height used by layout
        /// come from a fresh title measure.
        /// </summary>
        public ISize titleSize { get => _titleSize; set => _titleSize = value; }
        public ISize _contentLogicSize { get => _contentLogicSizeValue; set => _contentLogicSizeValue = value; }
        /// <summary>
        /// Combines the legends options from the global configuration, the plot area and this
        /// legend, passed to `_LegendUtility._mergeOptions` in that order.
        /// </summary>
        public ILegendsOption _legendsOption()
        {
            return _LegendUtility._mergeOptions(
                this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend,
                this._getPlotAreaView()._getDefinition()._plotAreaOption.legend,
                this._option
            );
        }

        /// <summary>
        /// Left and Right legends are always vertical. Top and Bottom legends are vertical only
        /// when the merged `groupOrientation` is Vertical. RightOutside, None and any other
        /// position count as horizontal. Because `position` falls back to Right, a legend with no
        /// position set is vertical.
        /// </summary>
        public bool _isVertical()
        {
            switch (this.position)
            {
                case LegendPosition.Left:
                case LegendPosition.Right:
                    return true;
                case LegendPosition.Top:
                case LegendPosition.Bottom:
                    {
                        var option = this._legendsOption();
                        var orientation = option.groupOrientation;
                        return (orientation == Orientation.Vertical);
                    }
                case LegendPosition.RightOutside:
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Starts from a default built as (0, 4, 0, 4) for vertical legends or (4, 0, 4, 0) for
        /// horizontal ones. It then lets the global, plot area and own margins replace that result
        /// in turn, so the last non-null one wins. A margin is taken as a whole object, and single
        /// sides are never merged.
        /// </summary>
        public virtual IMarginOption _margin()
        {
            IMarginOption marginOption;
            if (_isVertical())
            {
                marginOption = _MarginUtility._buildMargin(0, 4, 0, 4);
            }
            else
            {
                marginOption = _MarginUtility._buildMargin(4, 0, 4, 0);
            }

            {
                var option = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                if (option != null)
                {
                    if (option.margin != null)
                    {
                        marginOption = option.margin;
                    }
                }
            }
            {
                var option = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                if (option != null)
                {
                    if (option.margin != null)
                    {
                        marginOption = option.margin;
                    }
                }
            }
            if (this._option.margin != null)
            {
                marginOption = this._option.margin;
            }
            return marginOption;
        }

        /// <summary>
        /// Content alignment is honoured only for a scrollable legend, meaning the only one in its
        /// list. Otherwise null is returned and `_hOffset` gives a zero offset.
        /// </summary>
        protected HAlign? _contentHAlign()
        {
            if (_scrollable())
            {
                return this._option.hAlign;
            }

            return null;
        }

        /// <summary>
        /// This is the vertical counterpart of `_contentHAlign`. It returns this legend's `vAlign`
        /// only when the legend is scrollable, and null otherwise.
        /// </summary>
        protected VAlign? _contentVAlign()
        {
            if (_scrollable())
            {
                return this._option.vAlign;
            }

            return null;
        }

        /// <summary>
        /// Read-only wrapper around `_position()`, so the three-level lookup runs on each read.
        /// </summary>
        public LegendPosition position
        {
            get
            {
                return this._position();
            }
        }
        /// <summary>
        /// Always returns null, so no ellipsis width is offered by this view.
        /// </summary>
        public double? _ellipsize()
        {
            return null;
        }

        /// <summary>
        /// Uses the first orientation set on the own option, then the plot area legend, then the
        /// global legend. Horizontal is the fallback.
        /// </summary>
        public Orientation _orientation()
        {
            return _EnumExtension._toNonNullEnum(this._option.orientation ??
                    this._getPlotAreaView()._getDefinition()._plotAreaOption.legend?.orientation ??
                    this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.orientation,
                Orientation.Horizontal);
        }

        /// <summary>
        /// Checks `iconColor` on the own style first, then the plot area legend style, then the
        /// global legend style, and converts the first one found into a color. It returns null when
        /// none of the three is set.
        /// </summary>
        public IColor _iconColor()
        {
            {
                var option = this._option.style?.iconColor;
                if (option != null)
                {
                    return _OptionUtility._colorFromOption(option);
                }
            }
            {
                var option = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend?.style?.iconColor;
                if (option != null)
                {
                    return _OptionUtility._colorFromOption(option);
                }
            }
            {
                var option = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.style?.iconColor;
                if (option != null)
                {
                    return _OptionUtility._colorFromOption(option);
                }
            }
            return null;
        }
        /// <summary>
        /// Answers for five legend and view interface names itself and passes every other name to
        /// the base view.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "ILegendView" ||
                name == "_ILegendView" ||
                name == "ViewBase" ||
                name == "_ViewBase" ||
                name == "IViewWithHitTest"
            )
            {
                return this;
            }
            else
            {
                return base.queryInterface(name);
            }
        }

        /// <summary>
        /// Builds a rectangle shape centred on the current rectangle with its full width and
        /// height, passing 0 as the last argument.
        /// </summary>
        public IShape _shape()
        {
            return new _RectangleShape(this._getRectangle().center.x, this._getRectangle().center.y, this._getRectangle().width, this._getRectangle().height, 0);
        }

        /// <summary>
        /// Title side taken from the own, plot area and global options in that order, with Top as
        /// the fallback.
        /// </summary>
        public Position _titlePosition()
        {
            return _EnumExtension._toNonNullEnum(
              this._option.titlePosition ??
              this._getPlotAreaView()._getDefinition()._plotAreaOption.legend?.titlePosition ??
              this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.titlePosition,
              Position.Top);
        }

        /// <summary>
        /// Legend position taken from the own, plot area and global options in that order, with
        /// Right as the fallback. None makes measuring return a zero size and makes layout and
        /// rendering return early.
        /// </summary>
        public LegendPosition _position()
        {
            return _EnumExtension._toNonNullEnum(
                this._option.position ??
                this._getPlotAreaView()._getDefinition()._plotAreaOption.legend?.position ??
                this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.position,
                LegendPosition.Right);
        }

        /// <summary>
        /// Unlike the other lookups, only the own option and the plot area legend option are
        /// consulted here, with Right as the fallback.
        /// </summary>
        public Position _labelPosition()
        {
            return _EnumExtension._toNonNullEnum(
                this._option.labelPosition ??
                this._getPlotAreaView()._getDefinition()._plotAreaOption.legend?.labelPosition,
                Position.Right);
        }
        #endregion ILegendView

        protected ILegendTitleView _titleView()
        {
            return _legendTitleView;
        }

        /// <summary>
        /// Creates the content view on first request and returns the same instance afterwards.
        /// </summary>
        public ILegendContentView _contentView()
        {
            if (this._legendContentView == null)
            {
                this._legendContentView = this._createContentView();
            }

            return this._legendContentView;
        }

        /// <summary>
        /// Gap placed between the title and the content. The default is 2 * 29 / 3, about 19.33,
        /// and subclasses can override it.
        /// </summary>
        protected virtual double _titleSpace()
        {
            return this._defaultTitleSpace;
        }

        /// <summary>
        /// Uses the first padding found on the own, plot area and global legend options. Failing
        /// that, the default is built as (4, null, 4, null) for vertical legends and (null, 4,
        /// null, 4) for horizontal ones.
        /// </summary>
        protected override IPaddingOption _paddings()
        {
            {
                var paddings = this._option.padding;
                if (paddings != null)
                {
                    return paddings;
                }
            }
            {
                var paddings = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend?.padding;
                if (paddings != null)
                {
                    return paddings;
                }
            }
            {
                var paddings = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend?.padding;
                if (paddings != null)
                {
                    return paddings;
                }
            }
            if (this._isVertical())
            {
                return _PaddingUtility._buildPadding(4, null, 4, null);
            }
            else
            {
                return _PaddingUtility._buildPadding(null, 4, null, 4);
            }

        }

        /// <summary>
        /// Public title. It goes through `_getTitle`, so it shares the cached value.
        /// </summary>
        public string title => this._getTitle();

        public double kind => this._type;
        /// <summary>
        /// Uses the option title when there is one. Otherwise it joins the distinct non-null data
        /// labels with ", " in the order they first appear. For example, labels [A, null, B, A]
        /// give "A, B". The result is stored in `_title`, and an empty label list stores "", which
        /// is not null, so the value is never recomputed.
        /// </summary>
        public string _getTitle()
        {
            if (this._title == null)
            {
                if (this._option != null && this._option.title != null)
                {
                    this._title = this._option.title;
                }
                else
                {
                    List<string> names = new List<string>();
                    foreach (var label in this._data._labels)
                    {
                        if (label != null && names.indexOf(label) == -1)
                        {
                            names.push(label);
                        }
                    }
                    this._title = names.join(", ");
                }
            }

            return this._title;
        }

        /// <summary>
        /// Example with a suggested size of 200x100, a Top title of 50x20 and a spacing of about
        /// 19.33: the content is measured with about 200x60.67. If the content returns 120x40, the
        /// result becomes 120x79.33, with the width raised to the title width if it were smaller.
        /// When the title position is None, no space is taken out or added back.
        /// </summary>
        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            // A hidden legend takes no space and skips title and content measuring entirely.
            if (this._position() == LegendPosition.None)
            {
                return new _RectangleViewMetricsResult(DrawingFactory.buildSize(0, 0));
            }
            // Paired with `restoreTransform` before returning, so measuring leaves the render
            // state as it found it.
            render.beginTransform();
            ISize legendTitleSize = _measureLegendTitle(render, suggestedSize);
            titleSize = legendTitleSize.clone();
            // The reductions below are made on this clone, not on the size that was passed in.
            suggestedSize = suggestedSize.clone();
            switch (this._titlePosition())
            {
                case Position.Left:
                case Position.Right:
                    // Only a title with real width gives up width for itself plus the title
                    // spacing.
                    if (titleSize.width > 0)
                    {
                        suggestedSize.width -= titleSize.width + _titleSpace();
                    }
                    break;
                case Position.Top:
                case Position.Bottom:
                    if (titleSize.height > 0)
                    {
                        suggestedSize.height -= titleSize.height + _titleSpace();
                    }
                    break;
            }

            // The content is measured with the size left after the title, and its raw size is kept
            // in `_contentLogicSize` before the title is added back.
            IRectangleViewMetricsResult measureResult = this._contentView()._measure(render, suggestedSize);//内容块大小
            {
                this._contentLogicSize = measureResult._size.clone();
                switch (this._titlePosition())
                {
                    case Position.Bottom:
                    case Position.Top:
                        {
                            if (titleSize.height > 0)
                            {
                                measureResult._size.height += titleSize.height + this._titleSpace();
                            }
                            if (measureResult._size.width < titleSize.width)
                            {
                                measureResult._size.width = titleSize.width;
                            }
                        }
                        break;
                    case Position.Left:
                    case Position.Right:
                        {
                            if (titleSize.width > 0)
                            {
                                measureResult._size.width += titleSize.width + this._titleSpace();
                            }
                            if (measureResult._size.height < titleSize.height)
                            {
                                measureResult._size.height = titleSize.height;
                            }
                        }
                        break;
                }
            }

            render.restoreTransform();
            return measureResult;
        }
        /// <summary>
        /// For vertical legends the title width is limited to the smaller of the group max width
        /// and the suggested width, or else set to the group width. When the title's text overflow
        /// is not None, that width, or the plot area width if neither group value exists, is
        /// reduced by stroke and padding before the title is measured. Horizontal legends measure
        /// the title with the suggested size unchanged.
        /// </summary>
        protected ISize _measureLegendTitle(IRender render, ISize suggestedSize)
        {
            ISize titleSize = suggestedSize.clone();
            if (this._isVertical())
            {
                double? titleWidth = null;
                var groupWidth = this._legendListView()._groupWidth();
                var groupMaxWidth = this._legendListView()._groupMaxWidth();
                if (groupMaxWidth != null)
                {
                    titleWidth = TypeScript.Math.min(groupMaxWidth, titleSize.width);
                }
                else if (groupWidth != null)
                {
                    titleWidth = groupWidth;
                }
                if (this._titleView()._textOverflow() != TextOverflow.None)
                {
                    titleSize.width = titleWidth ?? this._getPlotAreaView()._getRectangle().width;
                    titleSize = this._calculateMeasureSize(render, titleSize, this._titleView()._textOverflow());
                }
            }
            return this._titleView()._measure(render, titleSize)._size;
        }

        /// <summary>
        /// Takes twice the stroke width and the left+right or top+bottom padding away from the
        /// size, treating a missing side as 0. Example: 100x40 with stroke 1 and left and right
        /// padding of 4 gives 90x38.
        /// </summary>
        public ISize _calculateMeasureSize(IRender render, ISize size, TextOverflow overflow)
        {
            ISize measureSize = size.clone();
            if (render.strokeWidth != null && render.strokeWidth > 0)
            {
                double strokeWidth = (double)(render.strokeWidth.Value);
                measureSize.width -= (2 * strokeWidth);
                measureSize.height -= (2 * strokeWidth);
            }
            {
                var padding = this._paddings();
                if (padding != null)
                {
                    {
                        var left = padding.left != null ? padding.left.value : 0;
                        var top = padding.top != null ? padding.top.value : 0;
                        var right = padding.right != null ? padding.right.value : 0;
                        var bottom = padding.bottom != null ? padding.bottom.value : 0;
                        measureSize.width -= left + right;
                        measureSize.height -= top + bottom;
                    }
                }
            }
            return measureSize;
        }
        /// <summary>
        /// The part of the parent list's rectangle that lies inside the plot area. It is used to
        /// clip and cap the scroll region of a scrollable legend.
        /// </summary>
        private IRectangle _getPartRectangle()
        {
            var result = _RectangleUtility._intersectionOfRectangle(_legendListView()._getRectangle(), this._getPlotAreaView()._getRectangle());
            return result;
        }
        /// <summary>
        /// Works in order: it finds the usable rectangle, places the content block using the
        /// original legend size, clamps a scroll rectangle and places the title on its side. It
        /// then lays out the content after the title and pushes the scroll edges out by padding or
        /// caps them at the clipped area. Last, it stores `_scrollRect` and `_scrollContentSize`
        /// and rebuilds the scroll owner. `_contentLogicSize` must already be set by a measure
        /// pass.
        /// </summary>
        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (this._position() == LegendPosition.None)
            {
                return;
            }
            // 剥离除滚动区域外层的padding
            rectangle = _innerRectangle;

            // A single legend is also clipped to the list and plot area overlap, so an oversized
            // legend can scroll inside it.
            if (_scrollable())
            {
                //筛选出内容区域和图例组范围内的滚动区域
                rectangle = _RectangleUtility._intersectionOfRectangle(this._getPartRectangle(), rectangle);
            }
            // When nothing is visible, any earlier scroll owner is released and the title and
            // content are not laid out at all.
            if (rectangle.height <= 0 || rectangle.width <= 0)
            {
                render.beginTransform();
                if (this._scrollableContainerOwner != null)
                {
                    this._scrollableContainerOwner.dispose();
                    this._scrollableContainerOwner = null;
                }
                render.restoreTransform();
                return;
            }
            //对于scrollrect的绘制来说，内容区域可以小于标题起始区域，因为只有真正占位的区域需要滚动，标题占位则无需滚动
            render.beginTransform();
            {
                // The content size comes from the legend's original full size less stroke and
                // padding, not from the clipped rectangle. This lets the content stay larger than
                // the visible area and scroll.
                var originalLegendSize = context._originalLegendSize;
                IRectangle innerRectangle = this._calculateInnerRectangle(render, DrawingFactory.buildRectangle(0, 0, originalLegendSize.width, originalLegendSize.height));
                ISize contentSize = originalLegendSize.clone();
                contentSize.width = innerRectangle.width;
                contentSize.height = innerRectangle.height;

                // 内容区域
                IRectangle contentRectangle = DrawingFactory.buildRectangle(rectangle.left + this._hOffset(contentSize, rectangle.size),
                    rectangle.top + this._vOffset(contentSize, rectangle.size),
                   contentSize.width, contentSize.height);
                //滚动区域的
                //由于要解决内容区域超过界限的问题，所以滚动区域的左侧界限要尽量靠左，至少是整体区域靠左，这样边界又不会被修剪
                IRectangle scrollRectangle = contentRectangle.clone();
                // Oversized content is pinned to the rectangle's left or top edge and trimmed to
                // it. Example: content 300 wide in a rectangle at left 10 with width 200 gives a
                // scroll rectangle at left 10 with width 200.
                if (scrollRectangle.width > rectangle.width)
                {
                    scrollRectangle.left = rectangle.left;
                    scrollRectangle.width = rectangle.width;
                }
                if (scrollRectangle.height > rectangle.height)
                {
                    scrollRectangle.top = rectangle.top;
                    scrollRectangle.height = rectangle.height;
                }

                {
                    double left;
                    double top;
                    double right;

                    // The title is measured against the whole layout rectangle. A title position
                    // of None throws this size away.
                    var titleMeasureSize = this._titleView()._measure(render, rectangle.size)._size;
                    IRectangle titleRec;
                    if (this._titlePosition() == Position.None)
                    {
                        titleMeasureSize = DrawingFactory.buildSize(0, 0);
                        titleRec = DrawingFactory.buildRectangle(scrollRectangle.left, scrollRectangle.top,
                            titleMeasureSize.width, titleMeasureSize.height);
                    }
                    else
                    {
                        switch (this._titlePosition())
                        {
                            case Position.Left:
                                // Left title: placed at the scroll rectangle's left edge and
                                // centred vertically. With a height of 100 and a title height of
                                // 20, it sits 40 below the top.
                                titleRec = DrawingFactory.buildRectangle(scrollRectangle.left,
                                 scrollRectangle.top + (scrollRectangle.height - titleMeasureSize.height) / 2,
                                 titleMeasureSize.width, titleMeasureSize.height);
                                break;

                            case Position.Right:
                                // Right title: its right edge meets the scroll rectangle's right
                                // edge, and it is centred vertically.
                                titleRec = DrawingFactory.buildRectangle(scrollRectangle.left
                                + (scrollRectangle.width - titleMeasureSize.width),
                                 scrollRectangle.top + (scrollRectangle.height - titleMeasureSize.height) / 2,
                                 titleMeasureSize.width, titleMeasureSize.height);
                                break;

                            case Position.Top:

                                // Top title: centred horizontally on the scroll rectangle's top
                                // edge.
                                titleRec = DrawingFactory.buildRectangle(
                                    scrollRectangle.left + (scrollRectangle.width - titleMeasureSize.width) / 2,
                                    scrollRectangle.top, titleMeasureSize.width, titleMeasureSize.height);
                                break;

                            case Position.Bottom:
                                // Bottom title: centred horizontally, with its bottom meeting the
                                // scroll rectangle's bottom.
                                titleRec = DrawingFactory.buildRectangle(
                                 scrollRectangle.left + (scrollRectangle.width - titleMeasureSize.width) / 2,
                                 scrollRectangle.top + (scrollRectangle.height - titleMeasureSize.height),
                                 titleMeasureSize.width, titleMeasureSize.height);
                                break;

                            default:
                                // Any other position gives the title the whole scroll rectangle.
                                titleRec = scrollRectangle;
                                break;
                        }
                    }
                    this._titleView()._layout(render, titleRec, context);

                    // 标题区域的安全间距
                    double titleSpace = this._titleSpace();
                    // A title with no area also needs no gap, so content can start flush with it.
                    if (titleRec.width == 0 || titleRec.height == 0)
                    {
                        titleSpace = 0;
                    }

                    // 滚动区域的起始
                    left = contentRectangle.left;
                    // The scroll region starts at the content's top-left, while its right and
                    // bottom start at the layout rectangle's edges and are adjusted below.
                    top = contentRectangle.top;
                    right = rectangle.right;
                    double bottom = rectangle.bottom;

                    // Starts from the size that measuring recorded for the content alone. The
                    // padding steps below grow it.
                    ISize measureContentSize = this._contentLogicSize;
                    var legendListPaddings = _paddings();
                    IRectangle contentLayoutRectangle = contentRectangle.clone();

                    // Moves the scroll edge on the title side past the title and its gap, and
                    // shrinks the content layout box by the same amount. Example: a Top title
                    // ending at 30 with a gap of 19.33 moves the top to 49.33.
                    switch (this._titlePosition())
                    {
                        case Position.Left:
                            {
                                left = titleRec.right + titleSpace;
                                contentLayoutRectangle.width -= titleRec.width + titleSpace;
                            }
                            break;
                        case Position.Right:
                            {
                                right = titleRec.left - titleSpace;
                                contentLayoutRectangle.width -= titleRec.width + titleSpace;
                            }
                            break;
                        case Position.Top:
                            {
                                top = titleRec.bottom + titleSpace;
                                contentLayoutRectangle.height -= titleRec.height + titleSpace;
                            }
                            break;
                        case Position.Bottom:
                            {
                                bottom = titleRec.top - titleSpace;
                                contentLayoutRectangle.height -= titleRec.height + titleSpace;
                            }
                            break;
                    }

                    contentLayoutRectangle.left = left;
                    contentLayoutRectangle.top = top;

                    // The content is laid out in a box that has already been shortened on the
                    // title side and shifted to the new start edge.
                    this._contentView()._layout(render, contentLayoutRectangle, context);

                    // 图例区域的安全间距
                    double strokeWidth = this._getStyle().strokeWidth ?? 0;

                    // 容器的padding
                    if (legendListPaddings != null)
                    {
                        // A padding side that is not set counts as 0 below.
                        double paddingLeft = legendListPaddings.left != null ? legendListPaddings.left.value : 0;
                        double paddingTop = legendListPaddings.top != null ? legendListPaddings.top.value : 0;
                        double paddingRight = legendListPaddings.right != null ? legendListPaddings.right.value : 0;
                        double paddingBottom = legendListPaddings.bottom != null ? legendListPaddings.bottom.value : 0;
                        //让placeholder填充整个容器
                        if (contentRectangle.left == rectangle.left &&
                            this._titlePosition() != Position.Left)
                        {
                            // When the content touches the container's left edge, the scroll
                            // region grows left by the padding so the placeholder fills the
                            // container. This is skipped when the title occupies that side.
                            left -= paddingLeft;
                            measureContentSize.width += paddingLeft;
                        }

                        if ((contentRectangle.width > rectangle.width || contentRectangle.width - rectangle.width < this._scrollOffset) &&
                            this._titlePosition() != Position.Right)
                        {
                            // Adds the right padding to the scroll content. For a scrollable
                            // legend the right edge is capped inside the clipped area less the
                            // stroke: with a part right of 500, stroke 1, right 495 and padding 8,
                            // the right edge becomes min(499, 503) = 499.
                            measureContentSize.width += paddingRight;
                            if (this._scrollable())
                            {
                                right = TypeScript.Math.min(this._getPartRectangle().right - strokeWidth, right + paddingRight);
                            }
                            else
                            {
                                right += paddingRight;
                            }
                        }

                        if (contentRectangle.top == rectangle.top &&
                            this._titlePosition() != Position.Top)
                        {
                            // Top counterpart of the left-padding step: the region grows upward by
                            // the padding when the content starts at the rectangle's top and the
                            // title is not on top.
                            top -= paddingTop;
                            measureContentSize.height += paddingTop;
                        }

                        if ((contentRectangle.height > rectangle.height || contentRectangle.height - rectangle.height < this._scrollOffset) &&
                            this._titlePosition() != Position.Bottom)
                        {
                            // Bottom counterpart of the right-padding step, capped at the clipped
                            // area's bottom less the stroke for a scrollable legend.
                            measureContentSize.height += paddingBottom;
                            if (this._scrollable())
                            {
                                bottom = TypeScript.Math.min(this._getPartRectangle().bottom - strokeWidth, bottom + paddingBottom);
                            }
                            else
                            {
                                bottom += paddingBottom;
                            }
                        }
                    }
                    //无padding则不需要占位预留scroll条（scroll成立时）
                    else
                    {
                        // Without padding nothing is added to the content size. Only a scrollable
                        // legend has its right and bottom edges capped at the clipped area less
                        // the stroke.
                        if ((contentRectangle.width > rectangle.width || contentRectangle.width - rectangle.width < this._scrollOffset)
                             &&
                            this._titlePosition() != Position.Right
                        )
                        {
                            if (this._scrollable())
                            {
                                right = TypeScript.Math.min(this._getPartRectangle().right - strokeWidth, right);
                            }

                        }

                        if ((contentRectangle.height > rectangle.height || contentRectangle.height - rectangle.height < this._scrollOffset)
                             &&
                            this._titlePosition() != Position.Bottom
                        )
                        {
                            if (this._scrollable())
                            {
                                bottom = TypeScript.Math.min(this._getPartRectangle().bottom - strokeWidth, bottom);
                            }
                        }
                    }

                    // `_canScroll` and `_getScrollContentSize` read the stored content size and
                    // `_scrollRect`. Example: edges 10, 49.33, 210, 110 give a 200x60.67 scroll
                    // rectangle.
                    this._scrollContentSize = measureContentSize.clone();

                    this._scrollRect = DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
                }
                // After layout the content view's rectangle is replaced by the scroll rectangle,
                // so the content view ends up holding the visible region.
                this._contentView()._setRectangle(this._scrollRect);
                render.restoreTransform();
                // Any earlier scroll owner is dropped on every layout, so at most one exists and
                // it always matches the latest sizes.
                if (this._scrollableContainerOwner != null)
                {
                    this._scrollableContainerOwner.dispose();
                    this._scrollableContainerOwner = null;
                }

                //滚动支持，ContentView的大小装配完成后，需要创建SrcollView直接复用ContentView的数据来绘制
                // 根据内容实际大小检查是否需要滚动
                if (this._canScroll())
                {
                    // Built after the content view's rectangle is final, because `_canScroll` has
                    // just compared the new scroll content size with the new scroll rectangle.
                    this._scrollableContainerOwner = this._createScrollableContainerOwner();
                }
            }

        }

        /// <summary>
        /// Gives the horizontal offset of content of width `a` inside available width `b`, where
        /// the available width never counts as less than the content. Right gives the spare space,
        /// Center gives half of it, and Left, Stretch or no alignment give 0. Example: 120 in 200
        /// centred gives 40, while 250 in 200 gives 0.
        /// </summary>
        private double _hOffset(ISize a, ISize b)
        {
            double storageWidth = b.width;

            // 如果文本大于预测值，此时AALayout是0偏移时跑出容器，必须设置校正
            if (b.width < a.width)
            {
                storageWidth = a.width;
            }

            var contentHAlign = this._contentHAlign();
            if (contentHAlign != null)
            {
                if (contentHAlign == HAlign.Stretch)
                {
                    return 0;
                }
                else if (contentHAlign == HAlign.Right)
                {
                    return (storageWidth - a.width);
                }
                else if (contentHAlign == HAlign.Center)
                {
                    return (storageWidth - a.width) / 2;
                }
                else
                {
                    return 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Vertical counterpart of `_hOffset`: Bottom gives the spare height, Center gives half,
        /// and Top, Stretch or no alignment give 0. Content taller than the space gives 0.
        /// </summary>
        private double _vOffset(ISize a, ISize b)
        {
            double storageHeight = b.height;

            if (b.height < a.height)
            {
                storageHeight = a.height;
            }

            var contentVAlign = this._contentVAlign();
            if (contentVAlign != null)

            {
                if (contentVAlign == VAlign.Stretch)
                {
                    return 0;
                }
                else if (contentVAlign == VAlign.Bottom)
                {
                    return (storageHeight - a.height);
                }
                else if (contentVAlign == VAlign.Center)
                {
                    return (storageHeight - a.height) / 2;
                }
                else
                {
                    return 0;
                }
            }
            return 0;
        }
        /// <summary>
        /// A scrollable legend is clipped to the overlap of its list's rectangle and its own. Any
        /// other legend uses its own rectangle.
        /// </summary>
        private IRectangle _scrollableParentRectangle()
        {
            if (this._scrollable() == false)
            {
                return this._getRectangle();
            }
            else
            {
                return _RectangleUtility._intersectionOfRectangle(this._legendListView()._getRectangle(), this._getRectangle());
            }
        }
        /// <summary>
        /// The box is drawn only when the fill is not transparent or the stroke is positive. It is
        /// inset by half the stroke so the border stays inside: a 0,0,100x50 box with stroke 2 is
        /// drawn at 1,1,98x48.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();
            {
                _StyleUtility._applyStyle(render, this._getStyle());
                if (!_ColorUtility._isTransparent(render.fill) || (render.strokeWidth != null && render.strokeWidth > 0))
                {
                    var location = this._scrollableParentRectangle();
                    var strokeWidth = (double)render.strokeWidth;
                    render.drawRect(location.left + strokeWidth / 2, location.top + strokeWidth / 2, location.width - strokeWidth, location.height - strokeWidth, null, null);
                }
            } render.restoreTransform();
        }
        /// <summary>
        /// Children render inside a clip group shaped like the scrollable parent rectangle, so
        /// content beyond it is not drawn. The inner rectangle is computed with the group's render.
        /// </summary>
        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            var scrollableRectangle = this._scrollableParentRectangle();
            IClippingRegion region = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(scrollableRectangle.left, scrollableRectangle.top, scrollableRectangle.width, scrollableRectangle.height);
            render.drawGroup(this._viewClipName, region, null, (groupRender) =>
            {
                var rect = this._calculateInnerRectangle(groupRender, this._getRectangle());
                this._renderInnerContent(groupRender, rect, context);
            });
        }
        /// <summary>
        /// Nothing is drawn for a hidden legend or an empty inner rectangle, and otherwise the
        /// title is drawn before the content inside one transform.
        /// </summary>
        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (this._position() == LegendPosition.None)
            {
                return;
            }
            if (rectangle.width <= 0 || rectangle.height <= 0)
            {
                return;
            }

            render.beginTransform();
            {
                // 绘制标题
                this._renderLegendTitle(render, context);

                // 绘制内容
                this._renderLegendContent(render, context);
            }
            render.restoreTransform();
        }

        protected void _renderLegendTitle(IRender render, IRenderContext context)
        {
            this._titleView()._render(render, context);
        }

        /// <summary>
        /// Hook for subclasses that draw the legend items. The base class draws none.
        /// </summary>
        protected virtual void _renderLegendContent(IRender render, IRenderContext context)
        {
        }
        /// <summary>
        /// A legend counts as scrollable only when it is the single legend view in its parent list,
        /// which must already be attached.
        /// </summary>
        public virtual bool _scrollable()
        {
            return this._legendListView()._legendViews().Count == 1;
        }
        /// <summary>
        /// Returns a copy of the size stored by `_layoutInnerContent`, so it needs a completed
        /// layout pass.
        /// </summary>
        public ISize _getScrollContentSize()
        {
            return this._scrollContentSize.clone();
        }
        /// <summary>
        /// Called by the owning list view. Scrolling checks and clip rectangles rely on this
        /// reference.
        /// </summary>
        public void _internalParentView(ILegendListView parent)
        {
            this._parentListView = parent;
        }

        /// <summary>
        /// Needs a scrollable legend whose content exceeds the visible scroll rectangle by at least
        /// `_scrollOffset` in either direction. Example: content 200x150 against a visible 200x140
        /// exceeds by 10 and scrolls, while an excess of 8 does not.
        /// </summary>
        public bool _canScroll()
        {
            if (this._scrollable())
            {
                var visibleRect = this._scrollRect;//此处考虑图表区域剪切的情况
                var scrollRect = this._scrollContentSize;

                if ((scrollRect.height - visibleRect.height) >= this._scrollOffset || (scrollRect.width - visibleRect.width) >= this._scrollOffset)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Only views on the current z-level take part. Inside the rectangle a hit on the title
        /// wins, otherwise the legend itself is hit. Points outside go to the base view.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // zIndex平层检测
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            var rectangle = this._getRectangle();

            if (rectangle != null)
            {
                if (rectangle.contains(point))
                {
                    {
                        var hitTestResult = this._titleView()._hitTest(point, currentZLevel, prediction);
                        if (hitTestResult != null)
                        {
                            return hitTestResult;
                        }
                    }
                    {
                        var hitTestResult = new HitTestResult(point, this, this, ElementType.LegendView, null);
                        // With a prediction present, a legend hit it rejects gives null instead of
                        // falling back to the base view.
                        if (prediction != null
                            && !(prediction != null && prediction.predicate(hitTestResult))
                        )
                        {
                            return null;
                        }
                        else
                        {
                            return hitTestResult;
                        }

                    }
                }
            }

            return base._hitTest(point, currentZLevel, prediction);
        }
        /// <summary>
        /// Built once and cached. It starts with no fill and the default border, then applies the
        /// global style, the plot area style, the global legend style, the plot area legend style
        /// and finally this legend's own style in that order.
        /// </summary>
        protected override IStyle _getStyle()
        {
            if (this._style == null)
            {
                this._style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _StyleUtility._applyFill(this._style, _CssColor._none());
                _StyleUtility._applyStyle(this._style, _ViewUtility._defaultBorderStyle());
                _OptionUtility._applyStyleOption(this._style, this._getPlotAreaView()._getDefinition()._getDvConfigOption().style);
                _OptionUtility._applyStyleOption(this._style, this._getPlotAreaView()._getDefinition()._plotAreaOption.style);
                {
                    var legendOption = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                    if (legendOption != null)
                    {
                        if (legendOption.style != null)
                        {
                            _OptionUtility._applyStyleOption(this._style, legendOption.style);
                        }
                    }
                }

                {
                    var legendOption = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                    if (legendOption != null)
                    {
                        if (legendOption.style != null)
                        {
                            _OptionUtility._applyStyleOption(this._style, legendOption.style);
                        }
                    }
                }
                _OptionUtility._applyStyleOption(this._style, this._option.style);
            }
            return this._style;
        }
        /// <summary>
        /// The legend's own option, read first in most lookups. It can be set only inside this
        /// class.
        /// </summary>
        public ILegendOption _option { get => _legendOption; private set => _legendOption = value; }
        /// <summary>
        /// The list view attached through `_internalParentView`. It is null until that call.
        /// </summary>
        public ILegendListView _legendListView()
        {
            return this._parentListView;
        }
        /// <summary>
        /// The owner passed to the base constructor is the plot area view.
        /// </summary>
        public IPlotAreaView _getPlotAreaView()
        {
            return this._owner;
        }
        /// <summary>
        /// Visits only the title label view. Subclasses override this to visit item labels as well.
        /// </summary>
        public virtual void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context)
            where TContext : class, ITraverseContext
        {
            callback(this._legendTitleView, context);
        }

        public ElementType type
        {
            get
            {
                return ElementType.LegendView;
            }
        }
        /// <summary>
        /// Finds the view model by searching from the owning plot area view.
        /// </summary>
        public IViewModel parent
        {
            get => _ViewUtility._findViewModel(_owner);
        }
        /// <summary>
        /// A new one-element list is built on every read, holding the shape from `_shape`.
        /// </summary>
        public List<IShape> shapes
        {
            get
            {
                return new List<IShape>
                {
                    this._shape()
                };
            }
        }
        /// <summary>
        /// Not visible when the scrollable parent rectangle is missing or has no width or height.
        /// Otherwise the base view decides.
        /// </summary>
        public override bool _isVisible()
        {
            var contentRec = _scrollableParentRectangle();
            if (contentRec != null)
            {
                if (contentRec.height <= 0 || contentRec.width <= 0)
                {
                    return false;
                }
                return base._isVisible();
            }

            return false;
        }
        /// <summary>
        /// Releases the scroll owner if there is one. Because the field is then set to null, a
        /// repeated call does nothing.
        /// </summary>
        public void dispose()
        {
            if (this._scrollableContainerOwner != null)
            {
                this._scrollableContainerOwner.dispose();
                this._scrollableContainerOwner = null;
            }
        }
    }
}
