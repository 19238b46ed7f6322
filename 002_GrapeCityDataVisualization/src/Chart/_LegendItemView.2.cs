/*
 * Builds and manages one legend entry made of a label view and a symbol view, both created in the
 * constructor from builders supplied by the item's data model. The owning legend first calls
 * _measure, which sizes the label and symbol for the current label position and stores the result
 * in itemSize and symbolSize. _layout then places both children inside the given rectangle and
 * records the item's own bounds, which hit testing, shapes and drawing use afterwards. Label text
 * style is layered from global, plot-area, legend and item options, and a dimmed style is added
 * when the item is filtered out. Hover and selection are kept as flags, and only a hover change is
 * passed on to the label.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Legend entry view owned by an ILegendView; its public properties mostly forward to the data
    /// model, the label view or the symbol view.
    /// </summary>
    public class _LegendItemView : _BaseView<ILegendView>, ILegendItemView
    {
        readonly ILegendItemLabelView _legendItemLable;
        protected readonly ILegendSymbolView _symbolView;

        /// <summary>
        /// _data must be assigned before the builders run, because both the label builder and
        /// _getLegendSymbol read it and receive this partly built view.
        /// </summary>
        public _LegendItemView(ILegendView ownerView, ILegendItemDataModel data) : base(ownerView)
        {
            this._data = data;
            _legendItemLable = data._getLegendItemLabelViewBuilder()._buildLegendItemLabelView(this);
            this._symbolView = this._getLegendSymbol();
        }

        public ILegendSymbolView _getSymbolView()
        {
            return this._symbolView;
        }

        /// <summary>
        /// Asks the data model's symbol builder for a symbol view, passing the plot definition
        /// reached through the itemized legend model so the symbol can match the plotted series.
        /// </summary>
        protected ILegendSymbolView _getLegendSymbol()
        {
            ILegendSymbolViewBuilder legendSymbolViewBuilding = _data._getLegendSymbolViewBuilder();
            IPlotDefinition plotDefinition = _data._getIItemizedLegendDataModel()._getDefinition()._getPlotDefinition();
            var symbol = legendSymbolViewBuilding._buildLegendSymbolView(this, plotDefinition);
            return symbol;
        }

        /// <summary>
        /// Item bounds used by hit testing and _buildShape; it holds a shared default until
        /// _layoutContent calls _setRect.
        /// </summary>
        IRectangle _rect = _Rectangle.ReadOnlyRect;

        private bool _selected = false;
        private bool _hover = false;
        /// <summary>
        /// Pushes the current hover flag down to the label view; _updateHover calls this only when
        /// the flag actually changes.
        /// </summary>
        protected void _onHoverChanged()
        {

            _legendItemLable._updateHover(this._isHover());

        }

        public ElementType type
        {
            get
            {
                return ElementType.LegendItemView;
            }
        }

        public IViewModel parent
        {
            get
            {
                return _getLegendView();
            }
        }

        public string title
        {
            get
            {
                return this._data._title();
            }
        }

        public double? size
        {
            get
            {
                return this._data._size;
            }
        }

        public IColor color
        {
            get
            {
                return this._data._color();
            }
        }

        public string shape
        {
            get
            {
                return this._data._shape;
            }
        }

        public ILegendItemLabelModel label
        {
            get
            {
                return this._getLabelView();
            }
        }

        public ILegendItemSymbolModel symbol
        {
            get
            {
                return this._symbolView;
            }
        }


        public bool visible
        {
            get
            {
                return this._visible;
            }
            set
            {
                this._visible = value;
            }
        }

        public bool selected { get { return _isSelected(); } set { _updateSelected(value); } }
        public bool hover
        {
            get
            {
                return _isHover();
            }
            set
            {
                _updateHover(value);
            }
        }

        /// <summary>
        /// Only data-point legend items have related point views; every other kind of item returns
        /// a new empty list.
        /// </summary>
        public List<IViewModel> relatedModels()
        {

            if (this._data is _BaseDataPointLegendItemDataModel dataModel)
            {
                return dataModel._getRelatedPointViews().asArray<IViewModel>();
            }

            return new List<IViewModel> { };
        }

        public bool _isSelected()
        {
            return this._selected;
        }

        /// <summary>
        /// Unlike hover, a change in selection is only stored; nothing else is told about it.
        /// </summary>
        public void _updateSelected(bool value)
        {
            if (this._selected != value)
            {
                this._selected = value;
            }
        }

        public bool _isHover()
        {
            return this._hover;
        }

        /// <summary>
        /// The equality check means setting the same value twice does not notify the label a second
        /// time.
        /// </summary>
        public void _updateHover(bool value)
        {
            if (this._hover != value)
            {
                this._hover = value;
                this._onHoverChanged();
            }

        }

        /// <summary>
        /// Builds a fresh rectangle shape from the current bounds on every read, so it reflects the
        /// latest layout.
        /// </summary>
        public List<IShape> shapes
        {
            get
            {
                return new List<IShape>() { this._buildShape() };
            }

        }

        /// <summary>
        /// These three interface names resolve to the item itself; any other name goes to the base
        /// view.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == _Number.text || name == _Number.json || name == _Number.value)
            {
                return this;
            }
            return base.queryInterface(name);
        }
        public ILegendItemDataModel _data { get; private set; }
        public ISize itemSize { get; set; }
        public ISize symbolSize { get; set; }
        /// <summary>
        /// Creates the filtered-out label style on first use and then applies the option onto it.
        /// Because the style then exists, _updateFilteredOutLabelStyle_ will not replace it with
        /// its own dimmed text fill during measuring. A null option changes nothing.
        /// </summary>
        public void _setFilteredOutLabelStyleByOption(ITextStyleOption option)
        {
            if (option != null)
            {
                if (this._filteredOutLabelStyle == null)
                {
                    this._filteredOutLabelStyle = _StyleUtility._buildStyle();
                }

                _OptionUtility._applyTextStyleOption(this._filteredOutLabelStyle, option);
            }
        }

        /// <summary>
        /// The style is returned only while the data model reports the item as filtered; otherwise
        /// null is returned so nothing is layered over the normal label style.
        /// </summary>
        public IStyle _getFilteredOutLabelStyle()
        {
            return _data._filtered ? _filteredOutLabelStyle : null;
        }

        private IStyle _filteredOutLabelStyle;
        public IStyle _filteredOutSymbolStyle { get; set; }

        public IRectangle _rectangle()
        {
            return this._rect;
        }

        public void _initWithOption(ILegendItemOption option)
        {
            _data._applyOption(option);
        }

        public ITextStyleOption _textStyle()
        {
            return this._data._getOption() != null ? this._data._getOption().textStyle : null;
        }

        public ILegendView _getLegendView()
        {
            return this._owner;
        }

        /// <summary>
        /// Turns the resolved item padding into a margin, with 0 for any side left unset; returns
        /// null when no level defines item padding.
        /// </summary>
        public IMargin _itemMargin()
        {
            var padding = this.getItemPadding();
            if (padding == null)
            {
                return null;
            }

            return new _Margin(
                padding.left != null ? padding.left.value : 0,
                padding.top != null ? padding.top.value : 0,
                padding.right != null ? padding.right.value : 0,
                padding.bottom != null ? padding.bottom.value : 0);
        }

        /// <summary>
        /// Lookup order is the series' itemized legend option, then the plot area's legend option,
        /// then the global config's legend option. The first non-null padding wins, so setting
        /// padding on the series overrides both chart-wide settings.
        /// </summary>
        IPaddingOption getItemPadding()
        {
            IPaddingOption padding;
            //优先取系列图例上的ItemPadding
            var itemLegend = this._data;
            padding = itemLegend._getIItemizedLegendDataModel()._getOption().itemPadding;
            if (padding != null)
            {
                return padding;
            }
            //取plotArea上的legend
            var plotAreaView = this._getLegendView()._getPlotAreaView();
            var option = plotAreaView._getDefinition()._plotAreaOption;
            var legendOption = option.legend;
            padding = legendOption != null ? legendOption.itemPadding : null;
            if (padding != null)
            {
                return padding;
            }
            //取全局图表效果图表选项图例
            var globalOption = plotAreaView._getDefinition()._getDvConfigOption();
            var configLegendOption = globalOption.legend;
            padding = configLegendOption != null ? configLegendOption.itemPadding : null;
            if (padding != null)
            {
                return padding;
            }
            return null;
        }
        public TextOverflow _textOverflow()
        {
            return this._getLabelView()._textOverflow();
        }

        /// <summary>
        /// Only items on the current z level answer. Inside the bounds, the label gets the first
        /// chance, then the symbol, and the item itself is the fallback. A prediction that rejects
        /// the item-level result makes the call return null instead of falling through to the base
        /// test. Points outside the bounds go to the base view.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            IHitTestResult result = null;
            IRectangle itemRect = this._rectangle();
            if (itemRect != null)
            {
                if (itemRect.contains(point))
                {
                    var label = this._getLabelView();
                    if (label != null)
                    {
                        result = label._hitTest(point, currentZLevel, prediction);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                    var symbol = this._symbolView;
                    if (symbol != null)
                    {
                        result = symbol._hitTest(point, currentZLevel, prediction);
                        if (result != null)
                        {
                            return result;
                        }
                    }

                    result = new HitTestResult(point, this, this, this.type, null);
                    if (prediction != null)
                    {
                        if (prediction == null || !prediction.predicate(result))
                        {
                            return null;
                        }
                    }

                    return result;
                }
            }

            return base._hitTest(point, currentZLevel, prediction);
        }

        /// <summary>
        /// Measures the item and stores itemSize and symbolSize, which _layoutContent reads later,
        /// so this must run before _layout. Example with the label on the right: symbol 12x12,
        /// label 60x16 and an item space of 2 give width 12+60+2 = 74 and height max(12,16) = 16.
        /// Both are then capped at the suggested size.
        /// </summary>
        public IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            render.beginTransform();
            //计算内边距
            IPaddingOption padding = this._defaultPadding();
            double paddingLeft = padding.left != null ? padding.left.value : 0;
            double paddingTop = padding.top != null ? padding.top.value : 0;
            double paddingRight = padding.right != null ? padding.right.value : 0;
            double paddingBottom = padding.bottom != null ? padding.bottom.value : 0;

            // The clone keeps the caller's size object unchanged when padding is subtracted below.
            suggestedSize = suggestedSize.clone();
            // The dimmed style has to exist before the label style is applied, because measuring
            // uses the same styles as drawing.
            _updateFilteredOutLabelStyle_(render);
            suggestedSize.width -= paddingLeft + paddingRight;
            suggestedSize.height -= paddingTop + paddingBottom;

            //计算内容
            ISize size = DrawingFactory.buildSize(0, 0);

            // The inner transform keeps the label style that is applied only for sizing the symbol
            // from leaking into the label measurement that follows.
            render.beginTransform();
            //设置标签样式
            _applyLegendItemLabelStyle(render);

            //计算图例符号尺寸
            ISize symbolSize = this._calculateSymbolSize(render);
            render.restoreTransform();

            //计算标签尺寸
            ISize labelSize;
            // Without text overflow handling, the label is measured against the full space.
            // Otherwise, when the label sits beside the symbol, the symbol width plus the item
            // space is subtracted first so that truncation or wrapping fits the remaining width.
            if (this._textOverflow() == TextOverflow.None)
            {
                labelSize = this._measureChildSize(_legendItemLable, render, suggestedSize);
            }
            else
            {
                var adjustSuggestedSize = suggestedSize.clone();

                if (this._getLegendView()._labelPosition() == Position.Right ||
                    this._getLegendView()._labelPosition() == Position.Left)
                {
                    adjustSuggestedSize.width -= symbolSize.width + _itemSpace();
                }


                labelSize = this._measureChildSize(_legendItemLable, render, adjustSuggestedSize);
            }

            // Left and right placements add widths and take the taller child. Top and bottom
            // placements take the wider child and add heights. Any other position leaves the size
            // at 0 apart from padding.
            switch (this._getLegendView()._labelPosition())
            {
                case Position.Left:
                    size.width += labelSize.width + symbolSize.width + _itemSpace();
                    size.height += symbolSize.height > labelSize.height ? symbolSize.height : labelSize.height;

                    break;
                case Position.Right:
                    size.width += labelSize.width + symbolSize.width + _itemSpace();
                    size.height += symbolSize.height > labelSize.height ? symbolSize.height : labelSize.height;

                    break;
                case Position.Top:
                    size.width += labelSize.width > symbolSize.width ? labelSize.width : symbolSize.width;
                    size.height += symbolSize.height + labelSize.height + _itemSpace();
                    break;
                case Position.Bottom:
                    size.width += labelSize.width > symbolSize.width ? labelSize.width : symbolSize.width;
                    size.height += symbolSize.height + labelSize.height + _itemSpace();
                    break;
            }

            //处理内边距
            size.width += paddingLeft + paddingRight;
            size.height += paddingTop + paddingBottom;

            //限制大小
            if (size.width > suggestedSize.width)
            {
                size.width = suggestedSize.width;
            }

            //限制大小
            if (size.height > suggestedSize.height)
            {
                size.height = suggestedSize.height;
            }
            render.restoreTransform();
            // Clones are stored, so later changes to the returned metrics do not change the stored
            // sizes.
            itemSize = size.clone();
            this.symbolSize = symbolSize.clone();
            return new _RectangleViewMetricsResult(size);
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._layoutContent(render, rectangle, context);
        }

        void _setRect(IRectangle rect)
        {
            this._rect = rect;
        }

        protected IShape _buildShape()
        {
            //矩形形状
            return new _RectangleShape(this._rect.center.x, this._rect.center.y, this._rect.width, this._rect.height, 0);
        }

        protected override string _getClassName()
        {
            return "GrapeCity.DataVisualization.Chart._LegendItemView";
        }

        public ILegendItemLabelView _getLabelView()
        {
            return this._legendItemLable;
        }

        /// <summary>
        /// Inner padding of the item is fixed at zero on all sides. This is separate from the
        /// configurable item padding that _itemMargin exposes.
        /// </summary>
        IPaddingOption _defaultPadding()
        {
            return _PaddingUtility._buildPadding(0, 0, 0, 0);
        }

        /// <summary>
        /// Built on the first call and then reused, because nothing in this class clears the cache.
        /// The layers are applied in this order: global text style, plot-area text style, global
        /// legend text style, plot-area legend text style, legend view text style, and finally the
        /// item's own text style. Each later layer is applied on top of the earlier ones.
        /// </summary>
        IStyle _measureLabelStyle()
        {
            if (_measure_Label_Style == null)
            {
                _measure_Label_Style = _StyleUtility._buildStyle();

                var getPlotAreaView = this._getLegendView()._getPlotAreaView();
                var plotAreaDefinition = getPlotAreaView._getDefinition();
                var plotAreaOption = plotAreaDefinition._plotAreaOption;
                var globalOption = plotAreaDefinition._getDvConfigOption();
                var legendOption = globalOption.legend;
                var option = globalOption;

                //取全局图表效果图表样式
                _OptionUtility._applyTextStyleOption(_measure_Label_Style, option.textStyle);

                //取绘图区样式
                _OptionUtility._applyTextStyleOption(_measure_Label_Style, plotAreaOption.textStyle);

                //取全局图表效果
                if (legendOption != null)
                {
                    if (legendOption.textStyle != null)
                    {
                        _OptionUtility._applyTextStyleOption(_measure_Label_Style, legendOption.textStyle);
                    }
                }

                var _plotLegendOption = plotAreaOption.legend;
                if (_plotLegendOption != null)
                {
                    if (_plotLegendOption.textStyle != null)
                    {
                        _OptionUtility._applyTextStyleOption(_measure_Label_Style, _plotLegendOption.textStyle);
                    }
                }



                _OptionUtility._applyTextStyleOption(_measure_Label_Style, this._getLegendView()._option.textStyle);
                _OptionUtility._applyTextStyleOption(_measure_Label_Style, _textStyle());
            }
            return _measure_Label_Style;
        }
        IStyle _measure_Label_Style;


        /// <summary>
        /// The lookup order is the reverse of getItemPadding: global config legend first, then
        /// plot-area legend, then the series' itemized legend option, with 2 as the fallback. For
        /// example, if only the plot area sets an item space of 4, the result is 4.
        /// </summary>
        protected virtual double _itemSpace()
        {
            var _option = this._getLegendView()._getPlotAreaView()._getDefinition()._getDvConfigOption();
            if (_option.legend != null)
            {
                if (_option.legend.itemSpace != null)
                {
                    return _option.legend.itemSpace.value;
                }
            }

            //取plotArea上的option
            var plotAreaView = this._getLegendView()._getPlotAreaView();
            var option = plotAreaView._getDefinition()._plotAreaOption;
            var legendOption = option.legend;

            if (legendOption != null)
            {
                if (legendOption.itemSpace != null)
                {
                    return legendOption.itemSpace.value;
                }
            }


            var itemOption = _data._getIItemizedLegendDataModel()._getOption();
            if (itemOption.itemSpace != null)
            {
                return itemOption.itemSpace.value;
            }
            return 2;

        }

        /// <summary>
        /// Measures the label with the label styles applied inside its own transform, so they are
        /// removed afterwards.
        /// </summary>
        ISize _measureChildSize(ILegendItemLabelView child, IRender render, ISize suggestedSize)
        {
            ISize actualSize;
            ISize fixedSize;

            render.beginTransform();
            _applyLegendItemLabelStyle(render);

            //计算实际尺寸
            actualSize = child._measure(render, suggestedSize)._size;

            //计算二次修正尺寸
            if (actualSize.width == 0 && actualSize.height == 0)
            {
                fixedSize = render.measureSingleLineString("默认值");
                actualSize.height = Math.max(fixedSize.width, fixedSize.height);
            }

            render.restoreTransform();

            return actualSize;
        }

        /// <summary>
        /// Reads this.symbolSize from _measure, so it fails if _measure has not run. The symbol and
        /// label are centered on the cross axis within the available extent, and the item bounds
        /// are recorded through _setRect.
        /// </summary>
        protected void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            ISize labelSize;
            ISize symbolSize;

            render.beginTransform();

            //计算内边距
            var padding = this._defaultPadding();
            var paddingLeft = padding.left != null ? padding.left.value : 0;
            var paddingTop = padding.top != null ? padding.top.value : 0;
            var paddingRight = padding.right != null ? padding.right.value : 0;
            var paddingBottom = padding.bottom != null ? padding.bottom.value : 0;

            var _content = DrawingFactory.buildRectangle(
                rectangle.left + paddingLeft,
                rectangle.top + paddingTop,
                rectangle.width - paddingLeft - paddingRight,
                rectangle.height - paddingTop - paddingBottom);

            //计算标签可用尺寸
            labelSize = DrawingFactory.buildSize(0, 0);
            // This is the stored object itself, not a copy, so the width or height overrides from
            // the render context below also change this.symbolSize.
            symbolSize = this.symbolSize;
            if (this._textOverflow() == TextOverflow.None)
            {
                labelSize = this._measureChildSize(_legendItemLable, render, _content.size);
            }
            else
            {
                var adjustContent = _content.clone();

                if (this._getLegendView()._labelPosition() == Position.Right ||
                    this._getLegendView()._labelPosition() == Position.Left)
                {
                    adjustContent.width -= symbolSize.width + _itemSpace();
                }
                labelSize = this._measureChildSize(_legendItemLable, render, adjustContent.size);
            }

            // A shared symbol size from the render context; when present, it lines up symbol
            // columns or rows across items.
            var legendSymbolSize = context._legendSymbolSize;

            switch (this._getLegendView()._labelPosition())
            {
                // Label first, symbol after it. In a vertical legend the full content height is
                // used for centering. In a horizontal legend the taller child sets the height and
                // the shared symbol width applies.
                case Position.Left:
                    {
                        var itemAvaIableHeight = Math.max(labelSize.height, symbolSize.height);
                        if (this._owner._orientation() == Orientation.Vertical)
                        {
                            itemAvaIableHeight = _content.height;
                        }
                        else
                        {
                            if (legendSymbolSize != null)
                            {
                                symbolSize.width = legendSymbolSize.width;
                            }
                        }

                        //(1)首先放置图例标记
                        var _symbol = DrawingFactory.buildRectangle(
                            _content.right - symbolSize.width,
                            _content.top + (itemAvaIableHeight - symbolSize.height) / 2.0,
                            symbolSize.width,
                            symbolSize.height);
                        this._symbolView._layout(render, _symbol, context);

                        //(2)其次放置标签
                        var _label = DrawingFactory.buildRectangle(
                           _content.left,
                           _content.top + (itemAvaIableHeight - labelSize.height) / 2.0,
                           labelSize.width,
                           labelSize.height);
                        this._layout_legendItemLable_(render, context, _label);

                        // The bounds keep the full given width, but their height is the available
                        // height plus padding.
                        this._setRect(DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.width, itemAvaIableHeight + paddingTop + paddingBottom));
                        break;
                    }
                // Symbol first, label after it at symbol width plus item space, with the same
                // height rules as Left.
                case Position.Right:
                    {
                        var itemAvaIableHeight = Math.max(labelSize.height, symbolSize.height);
                        if (this._owner._orientation() == Orientation.Vertical)
                        {
                            itemAvaIableHeight = _content.height;
                        }
                        else
                        {
                            if (legendSymbolSize != null)
                            {
                                symbolSize.width = legendSymbolSize.width;
                            }
                        }

                        //(1)首先放置图例标记
                        var _symbol = DrawingFactory.buildRectangle(
                           _content.left,
                           _content.top + (itemAvaIableHeight - symbolSize.height) / 2.0,
                            symbolSize.width,
                            symbolSize.height
                           );
                        this._symbolView._layout(render, _symbol, context);

                        //(2)其次放置标签
                        var _label = DrawingFactory.buildRectangle(
                            _content.left + symbolSize.width + _itemSpace(),
                            _content.top + (itemAvaIableHeight - labelSize.height) / 2.0,
                            labelSize.width,
                            labelSize.height);
                        this._layout_legendItemLable_(render, context, _label);


                        this._setRect(DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.width, itemAvaIableHeight + paddingTop + paddingBottom));

                        break;
                    }
                // Label on top, symbol below it at label height plus item space. A vertical legend
                // applies the shared symbol height, while a horizontal legend centers within the
                // full content width.
                case Position.Top:
                    {
                        var itemAvaIableWidth = Math.max(labelSize.width, symbolSize.width);


                        if (this._owner._orientation() == Orientation.Vertical)
                        {
                            if (legendSymbolSize != null)
                            {
                                symbolSize.height = legendSymbolSize.height;
                            }
                        }
                        else
                        {
                            itemAvaIableWidth = _content.width;
                        }

                        //(1)首先放置图例标记
                        var _symbol = DrawingFactory.buildRectangle(
                            _content.left + (itemAvaIableWidth - symbolSize.width) / 2.0,
                            _content.top + labelSize.height + _itemSpace(),
                            symbolSize.width,
                            symbolSize.height);
                        this._symbolView._layout(render, _symbol, context);

                        //(2)其次放置标签
                        var _label = DrawingFactory.buildRectangle(
                            _content.left + (itemAvaIableWidth - labelSize.width) / 2.0,
                            _content.top,
                            labelSize.width,
                            labelSize.height);
                        this._layout_legendItemLable_(render, context, _label);

                        // The width is the available width plus padding, and the height stacks the
                        // symbol, the label and the item space.
                        this._setRect(DrawingFactory.buildRectangle(rectangle.left, rectangle.top, itemAvaIableWidth + paddingLeft + paddingRight, symbolSize.height + labelSize.height + _itemSpace() + paddingTop + paddingBottom));
                        break;
                    }
                // Symbol on top, label below it. The width rules are the same as in the Top case.
                case Position.Bottom:
                    {
                        var itemAvaIableWidth = Math.max(labelSize.width, symbolSize.width);


                        if (this._owner._orientation() == Orientation.Vertical)
                        {
                            if (legendSymbolSize != null)
                            {
                                symbolSize.height = legendSymbolSize.height;
                            }
                        }
                        else
                        {
                            itemAvaIableWidth = _content.width;
                        }

                        //(1)首先放置图例标记
                        var _symbol = DrawingFactory.buildRectangle(
                            _content.left + (itemAvaIableWidth - symbolSize.width) / 2.0,
                            _content.top,
                            symbolSize.width,
                            symbolSize.height);
                        this._symbolView._layout(render, _symbol, context);

                        //(2)其次放置标签
                        var _label = DrawingFactory.buildRectangle(
                            _content.left + (itemAvaIableWidth - labelSize.width) / 2.0,
                            _content.top + symbolSize.height + _itemSpace(),
                            labelSize.width,
                            labelSize.height);
                        this._layout_legendItemLable_(render, context, _label);
                        this._setRect(DrawingFactory.buildRectangle(rectangle.left, rectangle.top, itemAvaIableWidth + paddingLeft + paddingRight, symbolSize.height + labelSize.height + _itemSpace() + paddingTop + paddingBottom));
                        break;
                    }
            }

            render.restoreTransform();
        }

        void _layout_legendItemLable_(IRender render, IRenderContext context, IRectangle rectangle)
        {
            this._legendItemLable._layout(render, rectangle, context);
        }

        /// <summary>
        /// The label is drawn first, then the symbol.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            this._drawLabelView(render, context);
            this._drawSymbol(render, context);
        }

        void _drawLabelView(IRender render, IRenderContext context)
        {
            this._legendItemLable._render(render, context);
        }

        /// <summary>
        /// All styles are cleared inside a transform before the symbol renders, so label text
        /// styles left on the renderer do not affect the symbol. Restoring the transform brings the
        /// previous state back.
        /// </summary>
        void _drawSymbol(IRender render, IRenderContext context)
        {
            var _symbolView = this._symbolView;
            if (_symbolView != null)
            {
                render.beginTransform();
                //符号渲染前清除样式
                _StyleUtility._clearAllStyle(render);


                //符号渲染
                _symbolView._render(render, context);

                render.restoreTransform();
            }

        }

        /// <summary>
        /// Runs only for filtered items and only once, unless _setFilteredOutLabelStyleByOption has
        /// already created the style. The text fill comes from the measure label style, or from the
        /// renderer when that style has no fill, and is converted together with the value 0.7.
        /// </summary>
        void _updateFilteredOutLabelStyle_(IRender render)
        {
            if (_data._filtered)
            {
                //首次使用时创建样式
                if (this._filteredOutLabelStyle == null)
                {
                    //创建样式
                    this._filteredOutLabelStyle = _StyleUtility._buildStyle();

                    var measureLabelStyle = this._measureLabelStyle();
                    //取度量标签样式的填充色(没填充色则取渲染器的填充色)
                    var textFill = _ColorUtility._toStringColor(measureLabelStyle.textFill != null ? measureLabelStyle.textFill : render.textFill, 0.7);
                    if (textFill != null)
                    {
                        this._filteredOutLabelStyle.textFill = textFill;
                    }
                }
            }
        }


        /// <summary>
        /// The filtered-out style is applied second, so its text fill wins over the normal label
        /// color while the item is filtered.
        /// </summary>
        protected void _applyLegendItemLabelStyle(IRender render)
        {
            //应用度量标签文本样式
            _StyleUtility._applyAllStyle(render, _measureLabelStyle());

            //应用过滤掉的标签样式(如果已经选项样式则将覆盖颜色)
            _StyleUtility._applyAllStyle(render, this._getFilteredOutLabelStyle());
        }

        /// <summary>
        /// Starts from the symbol view's own size. A symbol policy, if the legend plugins provide
        /// one, can replace it. A negative dimension from the policy falls back to the symbol's
        /// value, so a policy size of (-1, 10) with a 12x12 symbol gives 12x10.
        /// </summary>
        protected virtual ISize _calculateSymbolSize(IRender render)
        {
            var _size = this._symbolView._calculateSymbolSize(render);
            {
                var _pluginCollection = _getLegendView()._getPlotAreaView()._getDefinition()._pluginCollection;
                var plugins = _getLegendView()._getDefinition()._getLegendOption().plugins;
                var _policy = _BuildInLegendItemSymbolPolicyBuilderCollection._defaultBuildInLegendItemSymbolPolicyBuilders()._getLegendItemSymoblPolicy(plugins, _pluginCollection);
                if (_policy != null)
                {
                    var policy_Size = _policy._calculateSymbolSize();
                    if (policy_Size != null)
                    {
                        policy_Size.width = policy_Size.width < 0 ? _size.width : policy_Size.width;
                        policy_Size.height = policy_Size.height < 0 ? _size.height : policy_Size.height;

                        return policy_Size;
                    }

                }
            }
            return _size;
        }
    }
}
