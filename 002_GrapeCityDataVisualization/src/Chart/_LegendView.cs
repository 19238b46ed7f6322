/*
 * Lays out, draws and hit-tests one chart legend: a title view plus a content view created by a
 * subclass, placed inside a rectangle owned by a plot area. Most settings are looked up in three
 * layers: the legend's own option, then the plot area's legend option, then the configuration-wide
 * legend option, and finally a built-in default. Measuring reserves room for the title and gives
 * the rest to the content view; layout then places both and works out a scroll rectangle and
 * content size. When the legend is the only one in its list and its content overflows, a
 * scrollable container owner is created; layout disposes and rebuilds it on each pass. The parent
 * list view must be attached through _internalParentView before measuring, layout or scroll
 * checks, since those read it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base view for one legend, generic over the data model that supplies its option, labels,
    /// definition and kind.
    /// </summary>
    public abstract class _LegendView<TLegendDataModel> : _RectangleView<IPlotAreaView>, ILegendView, ILegendModel, IViewModel, IShapeModel, IWithLabelViewTraversal where TLegendDataModel : ILegendDataModel

    {

        /// <summary>
        /// Factory for the legend's content view; _contentView calls it lazily, once per instance.
        /// </summary>
        abstract protected ILegendContentView _createContentView();

        /// <summary>
        /// Scroll helper for overflowing content; it is null until _layoutInnerContent decides
        /// scrolling is needed, and it is disposed and rebuilt on every layout pass.
        /// </summary>
        private IScrollableContainerOwner _scrollableContainerOwner;

        /// <summary>
        /// Area in which the content scrolls, set at the end of each layout pass and read by
        /// _canScroll.
        /// </summary>
        public IRectangle __scrollRect { get; set; }

        /// <summary>
        /// Group id passed to render.drawGroup when children are drawn under their clipping region.
        /// </summary>
        private readonly string _groupId;
        private readonly ILegendTitleView _titleView_;
        private ILegendContentView _contentView_;
        /// <summary>
        /// Content size including any padding added during layout; _canScroll compares it with the
        /// scroll rectangle.
        /// </summary>
        private ISize __contentSize;
        /// <summary>
        /// Gap between title and content, used only when the title has a non-zero size.
        /// </summary>
        private readonly int _titleSpace_ = 6;
        /// <summary>
        /// Content must overflow the scroll rectangle by at least this much along the orientation
        /// before scrolling is turned on.
        /// </summary>
        private readonly double _showScrollMinimalDistance = 27;

        /// <summary>
        /// The legend option is read from the data model once, in the constructor, so later reads
        /// of _option all see that same option object.
        /// </summary>
        public _LegendView(IPlotAreaView plotAreaView, TLegendDataModel data) : base(plotAreaView)
        {
            this._groupId = "legend";

            // The option is assigned before the title view is created, in case the title view
            // reads the legend's settings.
            this._option = data._getLegendOption();
            this._titleView_ = this._createTitleView();
            this._data = data;
            this._kind = data._kind();
        }

        /// <summary>
        /// Returns a title view that keeps a reference back to this legend.
        /// </summary>
        protected ILegendTitleView _createTitleView()
        {
            return new _LegendTitleView(this);
        }

        /// <summary>
        /// Both true flags are passed through unchanged to the scrollable container owner.
        /// </summary>
        protected IScrollableContainerOwner _createScrollableContainerOwner()
        {
            return new _LegendScrollableContainerOwner<ILegendView>(this, true, true);
        }

        public ILegendDefinition _getDefinition()
        {
            return this._data._getDefinition();
        }

        /// <summary>
        /// Asks the data model to rebuild itself against the current plot area view.
        /// </summary>
        public void _refresh()
        {
            this._data._refresh(this._getPlotAreaView());
        }

        public ISize titleSize { get; set; }

        /// <summary>
        /// Content size as measured, before the title is added back; layout starts the scroll
        /// content size from it.
        /// </summary>
        public ISize _contentLogicSize { get; set; }
        protected readonly TLegendDataModel _data;

        public ILegendOption _option { get; private set; }
        /// <summary>
        /// The title is worked out on the first call and then cached in _cacheTitle. This class
        /// never clears that field, so later changes to the labels do not change a title that is
        /// already cached.
        /// </summary>
        public string _getTitle()
        {
            if (this._cacheTitle == null)
            {
                // An explicit title in the option takes priority over one built from the labels.
                if (this._option != null && this._option.title != null)
                {
                    this._cacheTitle = this._option.title;
                }
                else
                {
                    // Builds the title from distinct non-null labels in first-seen order. Labels
                    // A, null, B, A give A and B, joined with the fixed separator below.
                    List<string> labels = new List<string>();
                    foreach (string label in this._data._labels)
                    {
                        if (label != null && ArrayExtension.indexOf(labels, label) == -1)
                        {
                            ArrayExtension.push(labels, label);
                        }
                    }
                    this._cacheTitle = ArrayExtension.join(labels, " ó ");
                }
            }
            return this._cacheTitle;
        }

        /// <summary>
        /// Merges the configuration-wide, plot-area and own legend options, in that argument order,
        /// into one legends option.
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
        /// True when the group orientation runs along the legend's edge: vertical groups for left
        /// or right legends, horizontal groups for top or bottom legends. Position None, or no
        /// group orientation, gives false.
        /// </summary>
        public bool _isVertical()
        {
            Orientation? orientation = this._legendsOption().groupOrientation;
            switch (this.position)
            {
                case LegendPosition.Left:
                case LegendPosition.Right: return orientation == Orientation.Vertical;
                case LegendPosition.Top:
                case LegendPosition.Bottom: return orientation == Orientation.Horizontal;
            }
            return false;
        }

        /// <summary>
        /// Margin precedence: a layout-based default, then the configuration legend margin, then
        /// the plot-area legend margin, then this legend's own margin; the last non-null value
        /// wins.
        /// </summary>
        public virtual IMarginOption _margin()
        {
            IMarginOption defaultMargin;
            // The two defaults use the same numbers but put 60 on opposite sides, depending on
            // whether the legend is vertical.
            if (this._isVertical())
            {
                defaultMargin = _MarginUtility._buildMargin(0, 60, 0, 60);
            }
            else
            {
                defaultMargin = _MarginUtility._buildMargin(60, 0, 60, 0);
            }
            IGlobalLegendOption defaultLegendOption = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
            if (defaultLegendOption != null && defaultLegendOption.margin != null)
            {
                defaultMargin = defaultLegendOption.margin;
            }
            IGlobalLegendOption globalSetLegendOption = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
            if (globalSetLegendOption != null && globalSetLegendOption.margin != null)
            {
                defaultMargin = globalSetLegendOption.margin;
            }
            if (this._option.margin != null)
            {
                defaultMargin = this._option.margin;
            }
            return defaultMargin;
        }
        /// <summary>
        /// Content alignment is only honoured when the legend is scrollable; otherwise null, which
        /// makes _alignmentX return 0.
        /// </summary>
        protected HAlign? _contentHAlign()
        {
            if (this._scrollable())
            {
                return this._option.hAlign;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Vertical counterpart of _contentHAlign: null unless the legend is scrollable, so
        /// _alignmentY then returns 0.
        /// </summary>
        protected VAlign? _contentVAlign()
        {
            if (this._scrollable())
            {
                return this._option.vAlign;
            }
            else
            {
                return null;
            }
        }

        public LegendPosition position
        {
            get
            {
                return this._position();
            }
        }

        /// <summary>
        /// No ellipsis width is applied at this level.
        /// </summary>
        public double? _ellipsize()
        {
            return null;
        }

        /// <summary>
        /// Orientation comes from the first non-null value among the own option, the plot-area
        /// legend option and the configuration legend option, and defaults to Horizontal.
        /// </summary>
        public Orientation _orientation()
        {
            Orientation? orientation = this._option.orientation;
            if (orientation == null)
            {
                IGlobalLegendOption setLegendOptions = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                orientation = (setLegendOptions == null) ? null : setLegendOptions.orientation;
            }
            if (orientation == null)
            {
                IGlobalLegendOption globalLegendOptions = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                orientation = (globalLegendOptions == null) ? null : globalLegendOptions.orientation;
            }
            return _EnumExtension._toNonNullEnum(orientation, Orientation.Horizontal);
        }
        /// <summary>
        /// Icon color comes from the first style, in own-option, plot-area-legend,
        /// configuration-legend order, that has an icon color set. If none has one, the result is
        /// null.
        /// </summary>
        public IColor _iconColor()
        {
            IColorOption colorOption = (this._option.style != null) ? this._option.style.iconColor : null;
            if (colorOption != null)
            {
                return _OptionUtility._colorFromOption(colorOption);
            }
            IGlobalLegendOption legendOption = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
            colorOption = (legendOption != null && legendOption.style != null) ? legendOption.style.iconColor : null;
            if (colorOption != null)
            {
                return _OptionUtility._colorFromOption(colorOption);
            }
            IGlobalLegendOption globalLegendOption = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
            colorOption = (globalLegendOption != null && globalLegendOption.style != null) ? globalLegendOption.style.iconColor : null;
            if (colorOption != null)
            {
                return _OptionUtility._colorFromOption(colorOption);
            }
            return null;
        }

        /// <summary>
        /// Answers only the names "ILegendView" and "view", both with this instance; any other name
        /// gives null.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name != "ILegendView" && name != "view")
            {
                return null;
            }
            return this;
        }

        /// <summary>
        /// The hit shape is a rectangle centred on the legend's rectangle, with the same width and
        /// height.
        /// </summary>
        public IShape _shape()
        {
            return new _RectangleShape(this._getRectangle().center.x, this._getRectangle().center.y, this._getRectangle().width, this._getRectangle().height, 0);
        }
        /// <summary>
        /// Same three-level lookup as _orientation; the title defaults to the top.
        /// </summary>
        public Position _titlePosition()
        {
            Position? titlePosition = this._option.titlePosition;
            if (titlePosition == null)
            {
                IGlobalLegendOption legendOption = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                titlePosition = (legendOption == null) ? null : legendOption.titlePosition;
            }
            if (titlePosition == null)
            {
                IGlobalLegendOption legend = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                titlePosition = (legend == null) ? null : legend.titlePosition;
            }
            return _EnumExtension._toNonNullEnum(titlePosition, Position.Top);
        }
        /// <summary>
        /// Same three-level lookup; the legend defaults to the right. None disables measuring,
        /// layout and rendering in the methods below.
        /// </summary>
        public LegendPosition _position()
        {
            LegendPosition? position = this._option.position;
            if (position == null)
            {
                IGlobalLegendOption legendOption = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                position = (legendOption == null) ? null : legendOption.position;
            }
            if (position == null)
            {
                IGlobalLegendOption legend = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                position = (legend == null) ? null : legend.position;
            }
            return _EnumExtension._toNonNullEnum(position, LegendPosition.Right);
        }

        /// <summary>
        /// Unlike the other lookups, this one checks only the own option and the plot-area legend
        /// option, and then defaults to Right.
        /// </summary>
        public Position _labelPosition()
        {
            Position? labelPosition = this._option.labelPosition;
            if (labelPosition == null)
            {
                IGlobalLegendOption legendOption = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                labelPosition = (legendOption == null) ? null : legendOption.labelPosition;
            }
            return _EnumExtension._toNonNullEnum(labelPosition, Position.Right);
        }

        protected ILegendTitleView _titleView()
        {
            return this._titleView_;
        }

        /// <summary>
        /// Creates the content view through the subclass factory on first use and reuses it
        /// afterwards.
        /// </summary>
        public ILegendContentView _contentView()
        {
            if (this._contentView_ == null)
            {
                this._contentView_ = this._createContentView();
            }
            return this._contentView_;
        }

        protected virtual double _titleSpace()
        {
            return this._titleSpace_;
        }

        /// <summary>
        /// Padding precedence: own option, then plot-area legend, then configuration legend. Only
        /// if all three are null is a default built, with 60 on one axis that depends on
        /// _isVertical.
        /// </summary>
        protected override IPaddingOption _paddings()
        {
            IPaddingOption setLegendPadding = this._option.padding;
            if (setLegendPadding != null)
            {
                return setLegendPadding;
            }
            IGlobalLegendOption legendOption = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
            IPaddingOption padding = (legendOption != null) ? legendOption.padding : null;
            if (padding != null)
            {
                return padding;
            }
            IGlobalLegendOption legend2 = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
            IPaddingOption globalLegendpadding = (legend2 != null) ? legend2.padding : null;
            if (globalLegendpadding != null)
            {
                return globalLegendpadding;
            }
            if (this._isVertical())
            {
                return _PaddingUtility._buildPadding(60, null, 60, null);
            }
            else
            {
                return _PaddingUtility._buildPadding(null, 60, null, 60);
            }
        }

        public string title
        {
            get
            {
                return this._getTitle();
            }
        }

        private string _cacheTitle;
        private readonly int _kind;

        public double kind
        {
            get
            {
                return this._kind;
            }
        }


        /// <summary>
        /// A legend with position None measures as 0 by 0. Otherwise the title is measured first
        /// and its size plus the gap is taken off the space given to the content. After the content
        /// is measured, the title is added back. Example: a 40x20 title at the top with 200x100
        /// suggested leaves 200x74 for the content; content measuring 150x50 gives a result of
        /// 150x76.
        /// </summary>
        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            if (this._position() == LegendPosition.None)
            {
                return new _RectangleViewMetricsResult(DrawingFactory.buildSize(0, 0));
            }
            render.beginTransform();
            ISize titleSize = this._measureLegendTitle(render, suggestedSize);
            // The title size is cloned, so later changes to the measured result do not alter the
            // stored title size.
            this.titleSize = titleSize.clone();
            // A clone is used so the caller's size object is not changed by the subtraction below.
            suggestedSize = suggestedSize.clone();
            // A title with position None matches no case, so no space is reserved for it.
            switch (this._titlePosition())
            {
                case Position.Left: case Position.Right:
                    if (titleSize.width > 0)
                    {
                        suggestedSize.width -= titleSize.width + this._titleSpace();
                    }
                    break;
                case Position.Top: case Position.Bottom:
                    if (titleSize.height > 0)
                    {
                        suggestedSize.height -= titleSize.height + this._titleSpace();
                    }
                    break;
            }
            IRectangleViewMetricsResult viewMetricsResult = this._contentView()._measure(render, suggestedSize);
            // Saved before the title is added back; layout uses this content-only size.
            this._contentLogicSize = viewMetricsResult._size.clone();
            switch (this._titlePosition())
            {
                case Position.Left: case Position.Right:
                    if (titleSize.width > 0)
                    {
                        viewMetricsResult._size.width += titleSize.width + this._titleSpace();
                    }
                    // Along the other axis the result is at least as big as the title, so a tall
                    // side title is never cut.
                    if (viewMetricsResult._size.height < titleSize.height)
                    {
                        viewMetricsResult._size.height = titleSize.height;
                    }
                    break;
                case Position.Top: case Position.Bottom:
                    if (titleSize.height > 0)
                    {
                        viewMetricsResult._size.height += titleSize.height + this._titleSpace();
                    }
                    if (viewMetricsResult._size.width < titleSize.width)
                    {
                        viewMetricsResult._size.width = titleSize.width;
                    }
                    break;
            }
            render.restoreTransform();
            return viewMetricsResult;
        }

        /// <summary>
        /// Only vertical legends limit the title width. The group max width, capped by the
        /// suggested width, wins over a fixed group width. With any overflow mode other than Clip,
        /// that limit (or the plot-area width when there is none) is reduced by stroke and padding
        /// through _calculateMeasureSize before measuring.
        /// </summary>
        protected ISize _measureLegendTitle(IRender render, ISize suggestedSize)
        {

            ISize originSize = suggestedSize.clone();
            if (this._isVertical())
            {
                double? maxWidth = null;
                double? groupWidth = this._legendListView()._groupWidth();
                double? groupMaxWidth = this._legendListView()._groupMaxWidth();
                if (groupMaxWidth.HasValue)
                {
                    // Example: a group max width of 120 with 200 suggested gives 120.
                    maxWidth = Math.min(new double?[] { groupMaxWidth, originSize.width });
                }
                else if (groupWidth.HasValue)
                {
                    maxWidth = groupWidth;
                }
                if (this._titleView()._textOverflow() != TextOverflow.Clip)
                {
                    originSize.width = maxWidth.HasValue ? maxWidth.Value : this._getPlotAreaView()._getRectangle().width;
                    originSize = this._calculateMeasureSize(render, originSize, this._titleView()._textOverflow());
                }
            }
            return this._titleView()._measure(render, originSize)._size;
        }

        /// <summary>
        /// Takes twice the render's stroke width and the resolved paddings off a copy of the size.
        /// Example: 120 wide, stroke 1, left and right padding 10 each gives 120 - 2 - 20 = 98. The
        /// result is not clamped and can go negative. The overflow argument is not read.
        /// </summary>
        public ISize _calculateMeasureSize(IRender render, ISize size, TextOverflow overflow)
        {
            ISize size_ = size.clone();
            if (render.strokeWidth != null && render.strokeWidth > 0)
            {
                double strokeWidth = render.strokeWidth.Value;
                size_.width -= 2 * strokeWidth;
                size_.height -= 2 * strokeWidth;
            }
            IPaddingOption paddings = this._paddings();
            if (paddings != null)
            {
                double left = (paddings.left != null) ? paddings.left.value : 0;
                double top = (paddings.top != null) ? paddings.top.value : 0;
                double right = (paddings.right != null) ? paddings.right.value : 0;
                double bottom = (paddings.bottom != null) ? paddings.bottom.value : 0;
                size_.width -= left + right;
                size_.height -= top + bottom;
            }
            return size_;
        }

        /// <summary>
        /// Visible bounds: the overlap of the legend list's rectangle and the plot area's
        /// rectangle.
        /// </summary>
        private IRectangle boundaryRect()
        {
            return _RectangleUtility._intersectionOfRectangle(this._legendListView()._getRectangle(), this._getPlotAreaView()._getRectangle());
        }

        /// <summary>
        /// Ignores the passed rectangle and uses _innerRectangle, clipped to the visible bounds
        /// when scrollable. It places the title and content, then works out the scroll rectangle
        /// and content size that scrolling relies on. If the area is empty, any scroll owner is
        /// released and nothing is laid out.
        /// </summary>
        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (this._position() == LegendPosition.None)
            {
                return;
            }
            rectangle = this._innerRectangle;
            if (this._scrollable())
            {
                rectangle = _RectangleUtility._intersectionOfRectangle(this.boundaryRect(), rectangle);
            }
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
            render.beginTransform();
            // Content size comes from the legend size stored in the render context, shrunk by
            // stroke and padding through _calculateInnerRectangle, and not from the current
            // available area.
            ISize originalSize = context._originalLegendSize;
            IRectangle innerRect = this._calculateInnerRectangle(render, DrawingFactory.buildRectangle(0, 0, originalSize.width, originalSize.height));
            ISize _contentSize = originalSize.clone();
            _contentSize.width = innerRect.width;
            _contentSize.height = innerRect.height;
            // The content rectangle is offset inside the available area by the alignment; without
            // alignment both offsets are 0.
            IRectangle contentRect = DrawingFactory.buildRectangle(rectangle.left + this._alignmentX(_contentSize, rectangle.size), rectangle.top + this._alignmentY(_contentSize, rectangle.size), _contentSize.width, _contentSize.height);

            // When the content is larger than the available area on an axis, the rectangle used to
            // place the title is clamped to the available area on that axis, so the title stays
            // visible.
            IRectangle measureRectangle = contentRect.clone();
            if (contentRect.width > rectangle.width)
            {
                measureRectangle.left = rectangle.left;
                measureRectangle.width = rectangle.width;
            }
            if (contentRect.height > rectangle.height)
            {
                measureRectangle.top = rectangle.top;
                measureRectangle.height = rectangle.height;
            }
            Position titlePosition = this._titlePosition();
            // The title is measured again against the available size, not against the size saved
            // by _measureInnerContent.
            ISize titleSuggestSize = this._titleView()._measure(render, rectangle.size)._size;


            IRectangle titleRect = measureRectangle;

            // A title with position None gets a zero-size rectangle at the top-left corner, which
            // later makes the title gap 0.
            if (titlePosition == Position.None)
            {
                titleSuggestSize = DrawingFactory.buildSize(0, 0);
                titleRect = DrawingFactory.buildRectangle(measureRectangle.left, measureRectangle.top, titleSuggestSize.width, titleSuggestSize.height);
            }
            else
            {
                switch (titlePosition)
                {
                    case Position.Left:
                        // Left and right titles are centred vertically; top and bottom titles are
                        // centred horizontally. Example: a 30-high title in a 100-high area starts
                        // 35 below the top.
                        titleRect = DrawingFactory.buildRectangle(measureRectangle.left, measureRectangle.top + (measureRectangle.height - titleSuggestSize.height) / 2, titleSuggestSize.width, titleSuggestSize.height);
                        break;
                    case Position.Right:
                        titleRect = DrawingFactory.buildRectangle(measureRectangle.left + (measureRectangle.width - titleSuggestSize.width), measureRectangle.top + (measureRectangle.height - titleSuggestSize.height) / 2, titleSuggestSize.width, titleSuggestSize.height);
                        break;
                    case Position.Top:
                        titleRect = DrawingFactory.buildRectangle(measureRectangle.left + (measureRectangle.width - titleSuggestSize.width) / 2, measureRectangle.top, titleSuggestSize.width, titleSuggestSize.height);
                        break;
                    case Position.Bottom:
                        titleRect = DrawingFactory.buildRectangle(measureRectangle.left + (measureRectangle.width - titleSuggestSize.width) / 2, measureRectangle.top + (measureRectangle.height - titleSuggestSize.height), titleSuggestSize.width, titleSuggestSize.height);
                        break;
                }
            }
            this._titleView()._layout(render, titleRect, context);

            double titleGap = this._titleSpace();
            // Without a visible title there is no gap between title and content.
            if (titleRect.width == 0 || titleRect.height == 0)
            {
                titleGap = 0;
            }

            // The scroll rectangle edges start at the content's left and top and at the available
            // area's right and bottom, and are then moved for the title and padding.
            double cleft = contentRect.left;
            double ctop = contentRect.top;
            double cright = rectangle.right;
            double cbottom = rectangle.bottom;
            ISize contentSize = this._contentLogicSize;
            IPaddingOption paddings = this._paddings();
            IRectangle contentLayoutRectangle = contentRect.clone();
            switch (titlePosition)
            {
                case Position.Left:
                    cleft = titleRect.right + titleGap;
                    contentLayoutRectangle.width = contentLayoutRectangle.width - titleRect.width - titleGap;
                    break;
                case Position.Right:
                    cright = titleRect.left - titleGap;
                    contentLayoutRectangle.width = contentLayoutRectangle.width - titleRect.width - titleGap;
                    break;
                case Position.Top:
                    ctop = titleRect.bottom + titleGap;
                    contentLayoutRectangle.height = contentLayoutRectangle.height - titleRect.height - titleGap;
                    break;
                case Position.Bottom:
                    cbottom = titleRect.top - titleGap;
                    contentLayoutRectangle.height = contentLayoutRectangle.height - titleRect.height - titleGap;
                    break;
            }
            contentLayoutRectangle.left = cleft;
            contentLayoutRectangle.top = ctop;
            // The content is laid out before the scroll rectangle is widened by padding below;
            // padding affects only the scroll area and content size.
            this._contentView()._layout(render, contentLayoutRectangle, context);



            double? strokeWidth = this._getStyle().strokeWidth;
            if (strokeWidth == null)
            {
                strokeWidth = 0;
            }
            if (paddings != null)
            {
                double left = (paddings.left != null) ? paddings.left.value : 0;
                double top = (paddings.top != null) ? paddings.top.value : 0;
                double right = (paddings.right != null) ? paddings.right.value : 0;
                double bottom = (paddings.bottom != null) ? paddings.bottom.value : 0;
                // Left padding is added back only when the content is flush with the area's left
                // edge and the title is not on that side. Top padding follows the same rule
                // further down.
                if (contentRect.left == rectangle.left && titlePosition != Position.Left)
                {
                    cleft -= left;
                    contentSize.width += left;
                }
                // When this width test holds and the title is not on the right, the right padding
                // is added. In scrollable mode the right edge is capped at the visible bounds
                // minus the stroke width.
                if (contentRect.width > rectangle.width || contentRect.width - rectangle.width < 48)
                {
                    if (titlePosition != Position.Right)
                    {
                        contentSize.width += right;
                        if (this._scrollable())
                        {
                            cright = Math.min(new double?[] { (this.boundaryRect().right - strokeWidth), cright + right });
                        }
                        else
                        {
                            cright += right;
                        }
                    }
                }
                if (contentRect.top == rectangle.top && titlePosition != Position.Top)
                {
                    ctop -= top;
                    contentSize.height += top;
                }
                // Same rule as for the right edge, applied to bottom padding and the bottom edge.
                if ((contentRect.height > rectangle.height || contentRect.height - rectangle.height < 48) && titlePosition != Position.Bottom)
                {
                    contentSize.height += bottom;
                    if (this._scrollable())
                    {
                        cbottom = Math.min(new double?[] { (this.boundaryRect().bottom - strokeWidth), cbottom + bottom });
                    }
                    else
                    {
                        cbottom += bottom;
                    }
                }
            }
            else
            {
                if ((contentRect.width > rectangle.width || contentRect.width - rectangle.width < 48) && titlePosition != Position.Right)
                {
                    if (this._scrollable())
                    {
                        cright = Math.min(new double?[] { (this.boundaryRect().right - strokeWidth), cright });
                    }
                }
                if ((contentRect.height > rectangle.height || contentRect.height - rectangle.height < 48) && titlePosition != Position.Bottom)
                {
                    if (this._scrollable())
                    {
                        cbottom = Math.min(new double?[] { (this.boundaryRect().bottom - strokeWidth), cbottom });
                    }
                }
            }
            // Stored as a clone; _canScroll and _getScrollContentSize read it.
            this.__contentSize = contentSize.clone();

            this.__scrollRect = DrawingFactory.buildRectangle(cleft, ctop, cright - cleft, cbottom - ctop);
            // The content view's rectangle is replaced with the scroll rectangle, overriding the
            // rectangle it was given by its own layout above.
            this._contentView()._setRectangle(this.__scrollRect);
            render.restoreTransform();
            // The old scroll owner is always disposed and create_ always ends up true, so a new
            // owner is created whenever _canScroll allows.
            bool create_ = false;
            if (this._scrollableContainerOwner != null)
            {
                this._scrollableContainerOwner.dispose();
                this._scrollableContainerOwner = null;
                create_ = true;
            }
            else
            {
                create_ = true;
            }
            if (this._canScroll())
            {
                if (create_)
                {
                    this._scrollableContainerOwner = this._createScrollableContainerOwner();
                }
            }
        }

        /// <summary>
        /// Horizontal offset of content size a within space b. The space is widened to at least the
        /// content width, so the offset is never negative. Example: content 100 in 160 gives 30 for
        /// Center and 60 for Right; content 200 in 160 gives 0.
        /// </summary>
        private double _alignmentX(ISize a, ISize b)
        {
            double bw = b.width;
            if (b.width < a.width)
            {
                bw = a.width;
            }
            HAlign? hAlign = this._contentHAlign();
            if (hAlign == null)
            {
                return 0;
            }
            switch (hAlign.Value)
            {
                case HAlign.Left:
                    return 0;
                case HAlign.Center:
                    return (bw - a.width) / 2;
                case HAlign.Right:
                    return (bw - a.width);
            }
            return 0;
        }

        /// <summary>
        /// Vertical counterpart of _alignmentX: the space is widened to at least the content
        /// height, and no alignment or Top gives 0.
        /// </summary>
        private double _alignmentY(ISize a, ISize b)
        {
            double bh = b.height;
            if (b.height < a.height)
            {
                bh = a.height;
            }
            VAlign? vAlign = this._contentVAlign();
            if (vAlign == null)
            {
                return 0;
            }
            switch (vAlign.Value)
            {
                case VAlign.Top:
                    return 0;
                case VAlign.Middle:
                    return (bh - a.height) / 2;
                case VAlign.Bottom:
                    return (bh - a.height);
            }
            return 0;
        }

        /// <summary>
        /// Visible part of the legend: its whole rectangle when not scrollable, otherwise its
        /// overlap with the list view's rectangle.
        /// </summary>
        private IRectangle _getScrollContentOffset()
        {
            if (!this._scrollable())
            {
                return this._getRectangle();
            }
            IRectangle rect1 = this._legendListView()._getRectangle();
            IRectangle rect2 = this._getRectangle();
            return _RectangleUtility._intersectionOfRectangle(rect1, rect2);
        }
        /// <summary>
        /// Draws the background and border only when the fill is not transparent or there is a
        /// positive stroke.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();
            {
                _StyleUtility._applyStyle(render, this._getStyle());
                if (!_ColorUtility._isTransparent(render.fill) || (render.strokeWidth != null && render.strokeWidth > 0))
                {
                    IRectangle rect = this._getScrollContentOffset();
                    double strokeWidth = render.strokeWidth.Value;
                    // The rectangle is inset by half the stroke so the border lies fully inside.
                    // Example: stroke 2 draws from left+1 with width-2.
                    render.drawRect(rect.left + strokeWidth / 2, rect.top + strokeWidth / 2, rect.width - strokeWidth, rect.height - strokeWidth, null, null);
                }
            }
            render.restoreTransform();
            return;
        }

        /// <summary>
        /// Children are drawn in a group clipped to the visible part, so scrolled content outside
        /// it is hidden. The inner rectangle is worked out with the group's render inside the
        /// callback.
        /// </summary>
        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            IRectangle rect = this._getScrollContentOffset();
            IClippingRegion cilppingRegion = RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top, rect.width, rect.height);
            render.drawGroup(this._groupId, cilppingRegion, null, (r) => { IRectangle innerRect = this._calculateInnerRectangle(r, this._getRectangle()); this._renderInnerContent(r, innerRect, context); });
        }

        /// <summary>
        /// Draws nothing for position None or an empty inner rectangle. Otherwise it draws the
        /// title and then the content inside one transform.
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
                this._renderLegendTitle(render, context);
                this._renderLegendContent(render, context);
            }
            render.restoreTransform();
            return;
        }

        protected void _renderLegendTitle(IRender render, IRenderContext context)
        {
            this._titleView()._render(render, context);
        }

        /// <summary>
        /// Does nothing here; subclasses that draw content override it.
        /// </summary>
        protected virtual void _renderLegendContent(IRender render, IRenderContext context)
        {
        }

        /// <summary>
        /// A legend counts as scrollable only when it is the single legend in its list view.
        /// </summary>
        public virtual bool _scrollable()
        {
            return this._legendListView()._legendViews().Count == 1;
        }
        /// <summary>
        /// Clones the size saved during layout. It may only be called after _layoutInnerContent has
        /// stored that size; before then the field is null.
        /// </summary>
        public ISize _getScrollContentSize()
        {
            return this.__contentSize.clone();
        }

        private ILegendListView _legendListView_;
        /// <summary>
        /// Attaches the owning list view. _scrollable, boundaryRect and vertical title measuring
        /// call through it, so it must be set before they run.
        /// </summary>
        public void _internalParentView(ILegendListView parent)
        {
            this._legendListView_ = parent;
        }




        /// <summary>
        /// Scrolling is allowed only for a scrollable legend whose content overflows the scroll
        /// rectangle by at least 27 along its orientation. Example: horizontal content of 300 in a
        /// 280 scroll rectangle (overflow 20) gives false; 310 (overflow 30) gives true. It reads
        /// values set by layout.
        /// </summary>
        public bool _canScroll()
        {
            if (this._scrollable())
            {
                IRectangle scrollRect = this.__scrollRect;
                Orientation orientation = this._orientation();
                ISize size = this.__contentSize;
                switch (orientation)
                {
                    case Orientation.Horizontal:
                        if (size.width - scrollRect.width < this._showScrollMinimalDistance)
                        {
                            return false;
                        }
                        break;
                    case Orientation.Vertical:
                        if (size.height - scrollRect.height < this._showScrollMinimalDistance)
                        {
                            return false;
                        }
                        break;
                }
                return true;
            }
            else
            {
                return false;
            }

        }

        //ILegendView
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only hits on the legend's own z level are considered.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            IRectangle rectangle = this._getRectangle();
            if (rectangle != null && rectangle.contains(point))
            {
                // A hit on the title wins over the legend body.
                IHitTestResult _titleHitTestResult = this._titleView()._hitTest(point, currentZLevel, prediction);
                if (_titleHitTestResult != null)
                {
                    return _titleHitTestResult;
                }
                // A body hit is returned only if there is no prediction or the prediction accepts
                // it; otherwise null.
                IHitTestResult hitTestResult = new HitTestResult(point, this, this, ElementType.Legend, null);
                if (prediction == null || (prediction != null && prediction.predicate(hitTestResult)))
                {
                    return hitTestResult;
                }
                else
                {
                    return null;
                }
            }
            // Points outside the rectangle are passed to the base hit test.
            return base._hitTest(point, currentZLevel, prediction);
        }
        //IWithStyleView
        protected override IStyle _getStyle()
        {
            // The style is built once and cached. Layers go from weakest to strongest: no fill,
            // default border, configuration style, plot-area style, configuration legend style,
            // plot-area legend style, and finally the legend's own style.
            if (this._style == null)
            {
                this._style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _StyleUtility._applyFill(this._style, _CssColor._none());
                _StyleUtility._applyStyle(this._style, _ViewUtility._defaultBorderStyle());
                _OptionUtility._applyStyleOption(this._style, this._getPlotAreaView()._getDefinition()._getDvConfigOption().style);
                _OptionUtility._applyStyleOption(this._style, this._getPlotAreaView()._getDefinition()._plotAreaOption.style);
                IGlobalLegendOption globalLegend = this._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                //共通レジェンドの設定
                if (globalLegend != null)
                {
                    if (globalLegend.style != null)
                    {
                        _OptionUtility._applyStyleOption(this._style, globalLegend.style);
                    }
                }
                //すべてのレジェンドの設定
                IGlobalLegendOption legend = this._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                if (legend != null)
                {
                    if (legend.style != null)
                    {
                        _OptionUtility._applyStyleOption(this._style, legend.style);
                    }
                }

                //個別の設定
                _OptionUtility._applyStyleOption(this._style, this._option.style);
            }
            return this._style;
        }

        /// <summary>
        /// The owner given to the base constructor is the plot area view.
        /// </summary>
        public IPlotAreaView _getPlotAreaView()
        {
            return this._owner;
        }

        public ILegendListView _legendListView()
        {
            return this._legendListView_;
        }
        //IElementView
        public virtual void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            callback.Invoke(this._titleView_, context);
        }

        //IViewModel
        public ElementType type
        {
            get
            {
                return ElementType.Legend;
            }
        }
        public IViewModel parent
        {
            get
            {
                // Returns the owning plot area when it also works as a view model; otherwise null.
                IPlotAreaView p = this._getPlotAreaView();
                if (p is IPlotAreaModel)
                    return p as IPlotAreaModel;
                return null;
            }
        }
        //IShapeModel
        public List<IShape> shapes
        {
            // Each read builds a new one-item list from the current rectangle.
            get
            {
                return new List<IShape>() { this._shape() };
            }
        }
        //IWithVisibleView

        public override bool _isVisible()
        {
            IRectangle rect = this._getScrollContentOffset();
            if (rect.width <= 0)
            {
                return false;
            }
            if (rect.height <= 0)
            {
                return false;
            }
            return base._isVisible();
        }

        /// <summary>
        /// Releases the scroll owner; calling it again is harmless because the field is set to
        /// null.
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
