/*
 * Base view for a chart legend inside a plot area. It resolves each legend setting from the
 * legend's own option first, then the plot-area legend option, then the global config legend
 * option, and otherwise uses a built-in default. It measures a title plus a content view that
 * subclasses supply, lays both out, and draws the frame and the children. Measuring stores the
 * title size and the content's logical size. Layout then places the title, gives the content its
 * rectangle, computes the scroll rectangle and legend size, and creates a scroll container owner
 * when the content overflows. Style, title text and the content view are cached once built.
 */
namespace GrapeCity.DataVisualization.Chart {
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;
    public abstract class _BaseLegendView<TLegendDataModel> : _RectangleView<IPlotAreaView>, ILegendView, ILegendModel where TLegendDataModel : class, ILegendDataModel {
        private readonly string _urlReference;
        private readonly ILegendTitleView __titleView;
        /// <summary>
        /// Created lazily by _contentView through the abstract factory, so a subclass's own
        /// constructor has finished before its content view is built.
        /// </summary>
        private ILegendContentView __contentView;
        protected abstract ILegendContentView _createContentView();
        /// <summary>
        /// Area the content actually occupies after layout, including any padding added there.
        /// _canScroll compares it with _legendSize to decide whether scrolling is needed.
        /// </summary>
        private IRectangle __scrollRectangle;
        public IRectangle __scrollRect {
            get {
                return this.__scrollRectangle;
            }
            set {
                this.__scrollRectangle = value;
            }
        }
        /// <summary>
        /// Recreated on every layout that finds overflowing content, and disposed before each
        /// relayout, on an empty layout rectangle and in dispose.
        /// </summary>
        private IScrollableContainerOwner _scrollableContainerOwner;
        /// <summary>
        /// Gap kept between the title and the content whenever the title has a nonzero extent along
        /// the stacking axis.
        /// </summary>
        private readonly double _titleSpaceDefault = 6;
        /// <summary>
        /// Minimum overflow, in both width and height, that content must exceed the scroll
        /// rectangle by before a scroll container is created.
        /// </summary>
        private readonly double canScrollWidth = 10;
        /// <summary>
        /// _option is assigned before the title view is created so that the title view can read the
        /// legend options. _data is still unassigned at that moment.
        /// </summary>
        public _BaseLegendView(IPlotAreaView plotAreaView, TLegendDataModel data) : base(plotAreaView) {
            this._urlReference = "";
            this._option = data._getLegendOption();
            this.__titleView = this._createTitleView();
            this._data = data;
            this._kind = data._kind();
        }
        protected ILegendTitleView _createTitleView() {
            return new _LegendTitleView(this);
        }
        protected IScrollableContainerOwner _createScrollableContainerOwner() {
            // Owner built around this legend. Only _layoutInnerContent calls it, and only after
            // _canScroll has returned true.
            return new _LegendScrollableContainerOwner<ILegendView>(this, true, true);
        }
        public ILegendDefinition _getDefinition() {
            return this._data._getDefinition();
        }
        protected readonly TLegendDataModel _data;
        public void _refresh() {
            this._data._refresh(this._getPlotAreaView());
        }
        private ISize __titleSize;
        public ISize titleSize {
            get {
                return this.__titleSize;
            }
            set {
                this.__titleSize = value;
            }
        }
        private ISize __contentSize;
        public ISize _contentLogicSize {
            get {
                return this.__contentSize;
            }
            set {
                this.__contentSize = value;
            }
        }
        public ILegendsOption _legendsOption() {
            // Options are listed from the broadest level (global config) to the narrowest (this
            // legend's own option). _mergeOptions decides how they combine.
            ILegendsOption[] options = {
                this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend,
                this._getPlotAreaView()._getDefinition()._plotAreaOption.legend,
                this._option
            };
            return _LegendUtility._mergeOptions(options);
        }
        /// <summary>
        /// A legend counts as vertical when it is docked left or right, or when the merged group
        /// orientation is explicitly Vertical. This choice drives the default margin, the default
        /// padding and title width limiting.
        /// </summary>
        public bool _isVertical() {
            var position = this.position;
            var orientation = this._legendsOption().groupOrientation;
            var result = position == LegendPosition.Left || position == LegendPosition.Right || (orientation != null && orientation == Orientation.Vertical);
            return result;
        }
        /// <summary>
        /// Starts from an orientation-dependent default in which the 10-unit sides are swapped
        /// between vertical and horizontal legends. The config-level margin then overwrites it,
        /// then the plot-area one, then the legend's own. The narrowest level that sets a margin
        /// wins.
        /// </summary>
        public virtual IMarginOption _margin() {
            IMarginOption _margin;
            if (this._isVertical()) {
                _margin = _MarginUtility._buildMargin(0, 10, 0, 10);
            } else {
                _margin = _MarginUtility._buildMargin(10, 0, 10, 0);
            }
            var globalIfFirstUsed = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
            if (globalIfFirstUsed != null) {
                if (globalIfFirstUsed.margin != null) {
                    _margin = globalIfFirstUsed.margin;
                }
            }
            var globalIfSecondUsed = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
            if (globalIfSecondUsed != null) {
                if (globalIfSecondUsed.margin != null) {
                    _margin = globalIfSecondUsed.margin;
                }
            }
            if (this._option.margin != null) {
                _margin = this._option.margin;
            }
            return _margin;
        }
        /// <summary>
        /// Alignment applies only to a scrollable legend. Null makes _offsetX return 0, so a
        /// non-scrollable legend's content starts at the left edge.
        /// </summary>
        protected HAlign? _contentHAlign() {
            if (this._scrollable()) {
                return this._option.hAlign;
            }
            return null;
        }
        protected VAlign? _contentVAlign() {
            if (this._scrollable()) {
                return this._option.vAlign;
            }
            return null;
        }
        public LegendPosition position {
            get {
                return this._position();
            }
        }
        public double? _ellipsize() {
            return null;
        }
        /// <summary>
        /// Falls back from the own option to the plot-area legend option to the config legend
        /// option, and defaults to Horizontal when none sets an orientation.
        /// </summary>
        public Orientation _orientation() {
            var orientation = this._option.orientation;
            if (orientation == null) {
                var global = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                orientation = global == null ? null : global.orientation;
            }
            if (orientation == null) {
                var global = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                orientation = global == null ? null : global.orientation;
            }
            return _EnumExtension._toNonNullEnum(orientation, Orientation.Horizontal);
        }
        /// <summary>
        /// Same three-level precedence as the other settings, but it returns null instead of a
        /// default when no level gives an icon color.
        /// </summary>
        public IColor _iconColor() {
            var legendOption = this._option;
            var styleOption = legendOption.style;
            var iconColorOption = styleOption != null ? styleOption.iconColor : null;
            if (iconColorOption != null) {
                return _OptionUtility._colorFromOption(iconColorOption);
            }
            var globalLegendOption = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
            iconColorOption = (globalLegendOption != null && globalLegendOption.style != null) ? globalLegendOption.style.iconColor : null;
            if (iconColorOption != null) {
                return _OptionUtility._colorFromOption(iconColorOption);
            }
            var globalConfigLegendOption = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
            iconColorOption = (globalConfigLegendOption != null && globalConfigLegendOption.style != null) ? globalConfigLegendOption.style.iconColor : null;
            if (iconColorOption != null) {
                return _OptionUtility._colorFromOption(iconColorOption);
            }
            return null;
        }
        /// <summary>
        /// Answers with itself for the legend and rectangle interface names, so callers can reach
        /// the legend, rectangle and model members through one object. Other names go to the base
        /// view.
        /// </summary>
        public override IQueryInterface queryInterface(string name) {
            if (name == "LegendView" || name == "ILegendModel" || name == _UrlReferences._rectangleView || name == _UrlReferences._extendedRectangleView || name == _UrlReferences._legendView) {
                return this;
            }
            return base.queryInterface(name);
        }
        public IShape _shape() {
            // The shape is a rectangle built from the legend rectangle's center, width and height,
            // with 0 passed as the last argument.
            return new _RectangleShape(this._getRectangle().center.x, this._getRectangle().center.y, this._getRectangle().width, this._getRectangle().height, 0);
        }
        //TitlePosition
        public Position _titlePosition() {
            // Resolved own option, then plot-area legend, then config legend, with a default of
            // Top.
            var position = this._option.titlePosition;
            if (position == null) {
                var global = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                position = global == null ? null : global.titlePosition;
            }
            if (position == null) {
                var global = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                position = global == null ? null : global.titlePosition;
            }
            return _EnumExtension._toNonNullEnum(position, Position.Top);
        }
        /// <summary>
        /// Resolved own option, then plot-area legend, then config legend, with a default of Right.
        /// None makes measure, layout and render skip the legend entirely.
        /// </summary>
        public LegendPosition _position() {
            var position = this._option.position;
            if (position == null) {
                var global = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                position = global == null ? null : global.position;
            }
            if (position == null) {
                var global = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                position = global == null ? null : global.position;
            }
            return _EnumExtension._toNonNullEnum(position, LegendPosition.Right);
        }
        /// <summary>
        /// Unlike the other settings, only the own option and the plot-area legend are consulted;
        /// the config legend level is not. The default is Right.
        /// </summary>
        public Position _labelPosition() {
            var position = this._option.labelPosition;
            if (position == null) {
                var global = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                position = global == null ? null : global.labelPosition;
            }
            return _EnumExtension._toNonNullEnum(position, Position.Right);
        }
        protected ILegendTitleView _titleView() {
            return this.__titleView;
        }
        /// <summary>
        /// Built on first use rather than in the constructor, because the abstract factory may
        /// depend on subclass fields.
        /// </summary>
        public ILegendContentView _contentView() {
            if (this.__contentView == null) {
                this.__contentView = this._createContentView();
            }
            return this.__contentView;
        }
        protected virtual double _titleSpace() {
            return this._titleSpaceDefault;
        }
        /// <summary>
        /// Precedence is own option, then plot-area legend, then config legend. The defaults put 10
        /// on opposite sides for vertical and horizontal legends, mirroring _margin.
        /// </summary>
        protected override IPaddingOption _paddings() {
            var p = this._option.padding;
            if (p != null) {
                return p;
            }
            var globalIfFirstUsed = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
            if (globalIfFirstUsed != null && globalIfFirstUsed.padding != null) {
                return globalIfFirstUsed.padding;
            }
            var globalIfSecondUsed = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
            if (globalIfSecondUsed != null && globalIfSecondUsed.padding != null) {
                return globalIfSecondUsed.padding;
            }
            if (this._isVertical()) {
                return _PaddingUtility._buildPadding(10, null, 10, null);
            }
            return _PaddingUtility._buildPadding(null, 10, null, 10);
        }
        public string title {
            get {
                return this._getTitle();
            }
        }
        private string _title;
        private readonly int _kind;
        /// <summary>
        /// Exposes the integer kind obtained from the data model at construction as a double.
        /// </summary>
        public double kind {
            get {
                return this._kind;
            }
        }
        /// <summary>
        /// Computed once and cached, so later changes to the option or the labels do not change the
        /// title. Without an explicit option title, the title becomes the distinct non-null labels
        /// in first-seen order joined by commas. For example, labels A, null, B, A give "A,B".
        /// </summary>
        public string _getTitle() {
            if (this._title == null) {
                if (this._option != null && this._option.title != null) {
                    this._title = this._option.title;
                } else {
                    var groups = new List<string>();
                    foreach (var item in this._data._labels) {
                        if (item != null && groups.indexOf(item) == -1) {
                            groups.push(item);
                        }
                    }
                    this._title = groups.join(",");
                }
            }
            return this._title;
        }
        /// <summary>
        /// Measures the title first and removes its extent plus _titleSpace from the axis it is
        /// stacked on, then measures the content in what is left, then adds the title back. For
        /// example, a 300x200 suggestion with a 20-high Top title gives the content 300x174. If the
        /// content needs 120x150, the result is 120x176, widened to the title width if the title is
        /// wider.
        /// </summary>
        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize) {
            if (this._position() == LegendPosition.None) {
                // A hidden legend reserves no space, and no title or content measurement happens.
                return new _RectangleViewMetricsResult(DrawingFactory.buildSize(0, 0));
            }
            render.beginTransform();
            // Cloned so that the subtraction below does not change the caller's size.
            suggestedSize = suggestedSize.clone();
            var titleMeasuredSize = this._measureLegendTitle(render, suggestedSize);
            var position = this._titlePosition();
            // Kept for later readers of titleSize. Layout itself measures the title again against
            // the final rectangle.
            this.titleSize = titleMeasuredSize.clone();
            switch(position) {
                case Position.Top:
                case Position.Bottom:
                    if (titleMeasuredSize.height > 0) {
                        suggestedSize.height -= titleMeasuredSize.height + this._titleSpace();
                    }
                    break;
                case Position.Left:
                case Position.Right:
                    if (titleMeasuredSize.width > 0) {
                        suggestedSize.width -= titleMeasuredSize.width + this._titleSpace();
                    }
                    break;
            }
            var result = this._contentView()._measure(render, suggestedSize);
            // Stored before the title extent is added back, so it holds only the content's size.
            // _layoutInnerContent later grows it by padding.
            this._contentLogicSize = result._size.clone();
            // Title position None matches no case here or in the first switch, so the content size
            // is returned unchanged.
            switch(position) {
                case Position.Top:
                case Position.Bottom:
                    if (titleMeasuredSize.height > 0) {
                        result._size.height += titleMeasuredSize.height + this._titleSpace();
                    }
                    if (result._size.width < titleMeasuredSize.width) {
                        result._size.width = titleMeasuredSize.width;
                    }
                    break;
                case Position.Left:
                case Position.Right:
                    if (titleMeasuredSize.width > 0) {
                        result._size.width += titleMeasuredSize.width + this._titleSpace();
                    }
                    if (result._size.height < titleMeasuredSize.height) {
                        result._size.height = titleMeasuredSize.height;
                    }
                    break;
            }
            render.restoreTransform();
            return result;
        }
        /// <summary>
        /// Only horizontal legends constrain the title width. The width becomes the smaller of the
        /// group max width and the available width when a max is set, otherwise the fixed group
        /// width. When neither is set, the plot-area width is used. The width is then reduced by
        /// stroke and padding, unless the title overflow mode is Clip.
        /// </summary>
        protected ISize _measureLegendTitle(IRender render, ISize suggestedSize) {
            var size = suggestedSize.clone();
            if (!this._isVertical()) {
                double? groupMaxWidth = null;
                var groupWidth = this._legendListView()._groupWidth();
                var groupMaxWidthLimit = this._legendListView()._groupMaxWidth();
                if (groupMaxWidthLimit.HasValue) {
                    groupMaxWidth = Math.min(groupMaxWidthLimit, size.width);
                } else if (groupWidth.HasValue) {
                    groupMaxWidth = groupWidth;
                }
                if (this._titleView()._textOverflow() != TextOverflow.Clip) {
                    size.width = groupMaxWidth.HasValue ? groupMaxWidth.Value : this._getPlotAreaView()._getRectangle().width;
                    size = this._calculateMeasureSize(render, size, this._titleView()._textOverflow());
                }
            }
            return this._titleView()._measure(render, size)._size;
        }
        /// <summary>
        /// Removes the stroke from both sides and the padding on each side, treating a missing
        /// padding side as 0. For example, a 200x50 size with stroke 1, left and right padding 10,
        /// and top and bottom padding 5 gives 178x38. Nothing prevents the result from going
        /// negative.
        /// </summary>
        public ISize _calculateMeasureSize(IRender render, ISize size, TextOverflow overflow) {
            var result = size.clone();
            if (render.strokeWidth != null && render.strokeWidth > 0) {
                var strokeWidth = render.strokeWidth.Value;
                result.width -= (strokeWidth * 2);
                result.height -= (strokeWidth * 2);
            }
            var padding = this._paddings();
            if (padding != null) {
                var left = padding.left != null ? padding.left.value : 0;
                var top = padding.top != null ? padding.top.value : 0;
                var right = padding.right != null ? padding.right.value : 0;
                var bottom = padding.bottom != null ? padding.bottom.value : 0;
                result.width -= left + right;
                result.height -= top + bottom;
            }
            return result;
        }
        /// <summary>
        /// Visible area of the legend: the overlap between the parent legend list's rectangle and
        /// the plot area's rectangle.
        /// </summary>
        private IRectangle _clipRect() {
            return _RectangleUtility._intersectionOfRectangle(this._legendListView()._getRectangle(), this._getPlotAreaView()._getRectangle());
        }
        /// <summary>
        /// Runs after measuring and relies on the _contentLogicSize stored there and on
        /// _originalLegendSize from the render context. It places the title, then the content, then
        /// derives the scroll rectangle and the scrollable logical size. Finally it rebuilds the
        /// scroll container owner.
        /// </summary>
        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context) {
            if (this._position() == LegendPosition.None) {
                return;
            }
            // The passed rectangle is replaced by the inner rectangle. For a scrollable legend it
            // is further cut to the visible clip area.
            rectangle = this._innerRectangle;
            if (this._scrollable()) {
                rectangle = _RectangleUtility._intersectionOfRectangle(this._clipRect(), rectangle);
            }
            // Nothing is visible, so any existing scroll container is disposed and no title or
            // content layout happens.
            if (rectangle.height <= 0 || rectangle.width <= 0) {
                render.beginTransform();
                if (this._scrollableContainerOwner != null) {
                    this._scrollableContainerOwner.dispose();
                    this._scrollableContainerOwner = null;
                }
                render.restoreTransform();
                return;
            }
            render.beginTransform();
            var originalLegendSize = context._originalLegendSize;
            var innerSize = originalLegendSize.clone();
            // The content size comes from the legend's original size minus its stroke and padding,
            // not from the possibly clipped layout rectangle. That is what lets the content be
            // larger than the visible area and scroll.
            var innerRectangle = this._calculateInnerRectangle(render, DrawingFactory.buildRectangle(0, 0, originalLegendSize.width, originalLegendSize.height));
            innerSize.width = innerRectangle.width;
            innerSize.height = innerRectangle.height;
            var contentRectangle = DrawingFactory.buildRectangle(rectangle.left + this._offsetX(innerSize, rectangle.size), rectangle.top + this._offsetY(innerSize, rectangle.size), innerSize.width, innerSize.height);
            // Starts as the content area cut back to the visible rectangle where the content
            // overflows. The switch below then replaces it with the title's own rectangle.
            var clipMeasureRect = contentRectangle.clone();
            clipMeasureRect.left = rectangle.left;
            if (contentRectangle.width > rectangle.width) {
                clipMeasureRect.width = rectangle.width;
            }
            if (contentRectangle.height > rectangle.height) {
                clipMeasureRect.top = rectangle.top;
                clipMeasureRect.height = rectangle.height;
            }
            var titlePosition = this._titlePosition();
            var titleSize = this._titleView()._measure(render, rectangle.size)._size;
            // With no title, a zero-size rectangle is used, and the zero width or height below
            // also drops the title gap.
            if (titlePosition == Position.None) {
                titleSize = DrawingFactory.buildSize(0, 0);
                clipMeasureRect = DrawingFactory.buildRectangle(clipMeasureRect.left, clipMeasureRect.top, titleSize.width, titleSize.height);
            } else {
                // Left and Right titles are centered vertically against the area, and Top and
                // Bottom titles are centered horizontally. Right and Bottom are pushed to the far
                // edge.
                switch(titlePosition) {
                    case Position.Left:
                        clipMeasureRect = DrawingFactory.buildRectangle(clipMeasureRect.left, clipMeasureRect.top + (clipMeasureRect.height - titleSize.height) / 2, titleSize.width, titleSize.height);
                        break;
                    case Position.Right:
                        clipMeasureRect = DrawingFactory.buildRectangle(clipMeasureRect.left + (clipMeasureRect.width - titleSize.width), clipMeasureRect.top + (clipMeasureRect.height - titleSize.height) / 2, titleSize.width, titleSize.height);
                        break;
                    case Position.Top:
                        clipMeasureRect = DrawingFactory.buildRectangle(clipMeasureRect.left + (clipMeasureRect.width - titleSize.width) / 2, clipMeasureRect.top, titleSize.width, titleSize.height);
                        break;
                    case Position.Bottom:
                        clipMeasureRect = DrawingFactory.buildRectangle(clipMeasureRect.left + (clipMeasureRect.width - titleSize.width) / 2, clipMeasureRect.top + (clipMeasureRect.height - titleSize.height), titleSize.width, titleSize.height);
                        break;
                }
            }
            this._titleView()._layout(render, clipMeasureRect, context);
            var titleSpace = this._titleSpace();
            if (clipMeasureRect.width == 0 || clipMeasureRect.height == 0) {
                titleSpace = 0;
            }
            var x = contentRectangle.left;
            var y = contentRectangle.top;
            var right = rectangle.right;
            var bottom = rectangle.bottom;
            // The same object as _contentLogicSize, so the padding added below also shows in that
            // stored size.
            var tempLegendLogicSize = this._contentLogicSize;
            var padding = this._paddings();
            var tempContentRect = contentRectangle.clone();
            // Moves the content start past a Left or Top title, or pulls the right or bottom limit
            // in before a Right or Bottom title. The content rectangle shrinks by the title extent
            // plus the gap in each case.
            switch(titlePosition) {
                case Position.Left:
                    x = clipMeasureRect.right + titleSpace;
                    tempContentRect.width -= clipMeasureRect.width + titleSpace;
                    break;
                case Position.Right:
                    right = clipMeasureRect.left - titleSpace;
                    tempContentRect.width -= clipMeasureRect.width + titleSpace;
                    break;
                case Position.Top:
                    y = clipMeasureRect.bottom + titleSpace;
                    tempContentRect.height -= clipMeasureRect.height + titleSpace;
                    break;
                case Position.Bottom:
                    bottom = clipMeasureRect.top - titleSpace;
                    tempContentRect.height -= clipMeasureRect.height + titleSpace;
                    break;
            }
            tempContentRect.left = x;
            tempContentRect.top = y;
            this._contentView()._layout(render, tempContentRect, context);
            var style = this._getStyle();
            var drawWidth = style.strokeWidth;
            if (drawWidth == null) {
                drawWidth = 0;
            }
            // Padding is added back around the scroll area so that it scrolls with the content.
            // Left and top padding are added only when the content starts at the rectangle edge,
            // and no padding is added on the side where the title sits.
            if (padding != null) {
                var paddingLeft = padding.left != null ? padding.left.value : 0;
                var paddingTop = padding.top != null ? padding.top.value : 0;
                var paddingRight = padding.right != null ? padding.right.value : 0;
                var paddingBottom = padding.bottom != null ? padding.bottom.value : 0;

                if (contentRectangle.left == rectangle.left) {
                    if (titlePosition != Position.Left) {
                        x -= paddingLeft;
                        tempLegendLogicSize.width += paddingLeft;
                    }
                }
                // Right padding also enters the logical width. For a scrollable legend, the right
                // edge is capped at the clip area's right edge minus the stroke width, so the
                // scroll area never covers the border.
                if (contentRectangle.width > rectangle.width || contentRectangle.width - rectangle.width < 52) {
                    if (titlePosition != Position.Right) {
                        tempLegendLogicSize.width += paddingRight;
                        if (this._scrollable()) {
                            right = Math.min(this._clipRect().right - drawWidth, right + paddingRight);
                        } else {
                            right += paddingRight;
                        }
                    }
                }
                if (contentRectangle.top == rectangle.top && titlePosition != Position.Top) {
                    y -= paddingTop;
                    tempLegendLogicSize.height += paddingTop;
                }
                // Same rule as the right side: bottom padding enters the logical height, and a
                // scrollable legend's bottom is capped inside the clip area's border.
                if ((contentRectangle.height > rectangle.height || contentRectangle.height - rectangle.height < 52)
                    && titlePosition != Position.Bottom) {
                    tempLegendLogicSize.height += paddingBottom;
                    if (this._scrollable()) {
                        bottom = Math.min(this._clipRect().bottom - drawWidth, bottom + paddingBottom);
                    } else {
                        bottom += paddingBottom;
                    }
                }
            } else {
                // Without padding, only the cap to the clip area's border applies, and only for a
                // scrollable legend.
                if (contentRectangle.width > rectangle.width || contentRectangle.width - rectangle.width < 52) {
                    if (titlePosition != Position.Right) {
                        if (this._scrollable()) {
                            right = Math.min(this._clipRect().right - drawWidth, right);
                        }
                    }
                }
                if (contentRectangle.height > rectangle.height || contentRectangle.height - rectangle.height < 52) {
                    if (titlePosition != Position.Bottom) {
                        if (this._scrollable()) {
                            bottom = Math.min(this._clipRect().bottom - drawWidth, bottom);
                        }
                    }
                }
            }
            // _legendSize is only assigned here, so _getScrollContentSize and _canScroll need a
            // completed layout first.
            this._legendSize = tempLegendLogicSize.clone();
            this.__scrollRect = DrawingFactory.buildRectangle(x, y, right - x, bottom - y);
            this._contentView()._setRectangle(this.__scrollRect);
            render.restoreTransform();
            // The old owner is always released before a new one is decided on, so at most one
            // scroll container exists per legend.
            if (this._scrollableContainerOwner != null) {
                this._scrollableContainerOwner.dispose();
                this._scrollableContainerOwner = null;
            }
            if (this._canScroll()) {
                this._scrollableContainerOwner = this._createScrollableContainerOwner();
            }
        }
        /// <summary>
        /// The container width is raised to the content width, so the offset is never negative. For
        /// example, a 100 container with 60 content gives 20 for Center and 40 for Right. With 120
        /// content the width becomes 120 and the offset is 0.
        /// </summary>
        private double _offsetX(ISize contentSize, ISize containerSize) {
            var width = containerSize.width;
            if (containerSize.width < contentSize.width) {
                width = contentSize.width;
            }
            var hAlign = this._contentHAlign();
            if (hAlign == null) {
                return 0;
            }
            switch(hAlign) {
                case HAlign.Right:
                    return width - contentSize.width;
                case HAlign.Center:
                    return (width - contentSize.width) / 2;
                case HAlign.Left:
                    return 0;
            }
            return 0;
        }
        /// <summary>
        /// Vertical counterpart of _offsetX, with the same widening rule. For example, a 100-high
        /// container with 60-high content gives 20 for Middle and 40 for Bottom.
        /// </summary>
        private double _offsetY(ISize contentSize, ISize containerSize) {
            var height = containerSize.height;
            if (containerSize.height < contentSize.height) {
                height = contentSize.height;
            }
            var vAlign = this._contentVAlign();
            if (vAlign == null) {
                return 0;
            }
            switch(vAlign) {
                case VAlign.Top:
                    return 0;
                case VAlign.Middle:
                    return (height - contentSize.height) / 2;
                case VAlign.Bottom:
                    return height - contentSize.height;
            }
            return 0;
        }
        /// <summary>
        /// A scrollable legend is drawn and clipped only where it overlaps its parent list. A
        /// non-scrollable legend uses its full rectangle.
        /// </summary>
        private IRectangle _clipRectOfScrollableLegendView() {
            if (!this._scrollable()) {
                return this._getRectangle();
            }
            return _RectangleUtility._intersectionOfRectangle(this._legendListView()._getRectangle(), this._getRectangle());
        }
        /// <summary>
        /// The frame is drawn only when the fill is not transparent or the stroke is positive. It
        /// is inset by half the border width so the stroke stays inside the visible rectangle. For
        /// example, a 0,0,100,50 area with border 2 draws at 1,1 with size 98x48.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context) {
            render.beginTransform();
            _StyleUtility._applyStyle(render, this._getStyle());
            if (_ColorUtility._isTransparent(render.fill) == false || (render.strokeWidth != null && render.strokeWidth > 0)) {
                var clipMeasureRect = this._clipRectOfScrollableLegendView();
                var borderWidth = render.strokeWidth.Value;
                var halfWidthBorderWidth = borderWidth / 2.0;
                render.drawRect(clipMeasureRect.left + halfWidthBorderWidth, clipMeasureRect.top + halfWidthBorderWidth, clipMeasureRect.width - borderWidth, clipMeasureRect.height - borderWidth, null, null);
            }
            render.restoreTransform();
        }
        protected override void _renderChildren(IRender render, IRenderContext context) {
            var clipMeasureRect = this._clipRectOfScrollableLegendView();
            // Children render inside a group clipped to the visible legend area, so scrolled
            // content outside it is not shown. The inner rectangle is recomputed from the full
            // legend rectangle.
            render.drawGroup(this._urlReference, _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(clipMeasureRect.left, clipMeasureRect.top, clipMeasureRect.width, clipMeasureRect.height), null, (IRender r) => {
                var rectangle = this._calculateInnerRectangle(r, this._getRectangle());
                this._renderInnerContent(r, rectangle, context);
            });
        }
        /// <summary>
        /// Skips hidden legends and empty inner rectangles. The title renders inside its own
        /// transform, and the content is rendered through the overridable hook afterwards.
        /// </summary>
        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context) {
            if (this._position() == LegendPosition.None) {
                return;
            }
            if (rectangle.width <= 0 || rectangle.height <= 0) {
                return;
            }
            render.beginTransform();
            this._renderLegendTitle(render, context);
            render.restoreTransform();
            this._renderLegendContent(render, context);
        }
        protected void _renderLegendTitle(IRender render, IRenderContext context) {
            this._titleView()._render(render, context);
        }
        /// <summary>
        /// Does nothing here; subclasses override it to draw their content.
        /// </summary>
        protected virtual void _renderLegendContent(IRender render, IRenderContext context) {
        }
        /// <summary>
        /// Scrolling is possible only when the parent legend list holds exactly one legend. This
        /// requires _internalParentView to have set the parent first.
        /// </summary>
        public virtual bool _scrollable() {
            return this._legendListView()._legendViews().Count == 1;
        }
        public ISize _getScrollContentSize() {
            return this._legendSize.clone();
        }
        /// <summary>
        /// Must be called before measuring or layout, because _scrollable and title measuring read
        /// the parent list through _legendListView.
        /// </summary>
        public void _internalParentView(ILegendListView parent) {
            this._parentListView = parent;
        }
        private ISize _legendSize;
        public ILegendOption _option { get; private set; }
        private ILegendListView _parentListView;
        public ILegendListView _legendListView() {
            return this._parentListView;
        }
        public IPlotAreaView _getPlotAreaView() {
            return this._owner;
        }
        /// <summary>
        /// Needs both dimensions to overflow by at least canScrollWidth. For example, a 200x100
        /// legend size against a 150x95 scroll rectangle has a width overflow of 50 but a height
        /// overflow of only 5, so it returns false.
        /// </summary>
        public bool _canScroll() {
            if (this._scrollable()) {
                var clipMeasureRect = this.__scrollRect;
                ISize legendSize;
                legendSize = this._legendSize;
                if(legendSize.width - clipMeasureRect.width < this.canScrollWidth) {
                    return false;
                } else if(legendSize.height - clipMeasureRect.height < this.canScrollWidth) {
                    return false;
                } else {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Visits only the title label here. Overrides can also visit content labels.
        /// </summary>
        public virtual void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext {
            callback.Invoke(this.__titleView, context);
        }
        /// <summary>
        /// Only views on the current z level respond. Inside the legend rectangle, a hit on the
        /// title wins; otherwise the legend itself is the result unless the prediction rejects it.
        /// Points outside the rectangle go to the base view.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
            if (this._zLevel != currentZLevel) {
                return null;
            }
            var clipMeasureRect = this._getRectangle();
            if (clipMeasureRect != null) {
                if (clipMeasureRect.contains(point)) {
                    var result = this._titleView()._hitTest(point, currentZLevel, prediction);
                    if (result != null) {
                        return result;
                    }
                    result = new HitTestResult(point, this, this, ElementType.Legend, null);
                    if (prediction != null) {
                        if (prediction != null && prediction.predicate(result) == false) {
                            return null;
                        }
                    }
                    return result;
                }
            }
            return base._hitTest(point, currentZLevel, prediction);
        }
        /// <summary>
        /// Built once and cached, so later option changes do not change it. It starts from a
        /// transparent fill and the default border, then applies the levels from broadest to
        /// narrowest, ending with the legend's own style.
        /// </summary>
        protected override IStyle _getStyle() {
            if (this._style == null) {
                this._style = _StyleUtility._buildStyle();
                _StyleUtility._applyFill(this._style, _CssColor._none());
                _StyleUtility._applyStyle(this._style, _ViewUtility._defaultBorderStyle());
                // 由三个不同层级的图例分别覆盖之，使全局设置图表单元格样式的配置能够传递到图例
                _OptionUtility._applyStyleOption(this._style, this._getPlotAreaView()._getDefinition()._getDvConfigOption().style);
                _OptionUtility._applyStyleOption(this._style, this._getPlotAreaView()._getDefinition()._plotAreaOption.style);
                var legendDefaultOption = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                if (legendDefaultOption != null) {
                    if (legendDefaultOption.style != null) {
                        _OptionUtility._applyStyleOption(this._style, legendDefaultOption.style);
                    }
                }
                var globalLegendOption = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                if (globalLegendOption != null) {
                    if (globalLegendOption.style != null) {
                        _OptionUtility._applyStyleOption(this._style, globalLegendOption.style);
                    }
                }
                _OptionUtility._applyStyleOption(this._style, this._option.style);
            }
            return this._style;
        }
        public ElementType type {
            get {
                return ElementType.Legend;
            }
        }
        public IViewModel parent {
            get {
                return _ViewUtility._findViewModel(this._owner);
            }
        }
        /// <summary>
        /// A new single-element list is built on each read.
        /// </summary>
        public List<IShape> shapes {
            get {
                return new List<IShape>() { this._shape() };
            }
        }
        /// <summary>
        /// A legend whose visible clip area is empty is hidden regardless of the base result.
        /// </summary>
        public override bool _isVisible() {
            var clipMeasureRect = this._clipRectOfScrollableLegendView();
            if (clipMeasureRect.height <= 0 || clipMeasureRect.width <= 0) {
                return false;
            }
            return base._isVisible();
        }
        /// <summary>
        /// Releases only the scroll container owner. A second call does nothing because the field
        /// has been cleared.
        /// </summary>
        public void dispose() {
            if (this._scrollableContainerOwner != null) {
                this._scrollableContainerOwner.dispose();
                this._scrollableContainerOwner = null;
            }
        }
    }
}
