/*
 * Represents one legend entry made of a label view and a symbol view, both built from the item's
 * legend data model in the constructor. _measure works out the entry's size from the symbol size,
 * the label size, the item spacing and the owner legend's label position, and caches itemSize and
 * symbolSize. _layoutContent then reads the cached symbolSize, places the symbol and label inside
 * the given rectangle, and stores the item's final rectangle, which hit testing and the hit shape
 * use. For that reason _measure must run before _layout. Label styles are layered from the global
 * config, the plot area and the legend options, with a separate style for filtered-out items.
 * Hover and selection flags are kept on the item, and hover changes are passed on to the label
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using _IPaddingOption = GrapeCity.DataVisualization.Options.IPaddingOption;
using _ITextStyleOption = GrapeCity.DataVisualization.Options.ITextStyleOption;
using _ILegendItemOption = GrapeCity.DataVisualization.Options.ILegendItemOption;
using _IGlobalLegendOption = GrapeCity.DataVisualization.Options.IGlobalLegendOption;
using _Position = GrapeCity.DataVisualization.Options.Position;
using _Orientation = GrapeCity.DataVisualization.Chart.Orientation;
using _TextOverflow = GrapeCity.DataVisualization.Options.TextOverflow;
using _ElementType = GrapeCity.DataVisualization.Options.ElementType;
using _IConfigPluginOption = GrapeCity.DataVisualization.Options.IConfigPluginOption;
using _IPoint = GrapeCity.DataVisualization.Chart.IPoint;
using _ISize = GrapeCity.DataVisualization.Chart.ISize;
using _IRectangle = GrapeCity.DataVisualization.Chart.IRectangle;
using _IStyle = GrapeCity.DataVisualization.Chart.IStyle;
using _IRender = GrapeCity.DataVisualization.Chart.IRender;
using _IMargin = GrapeCity.DataVisualization.Chart.IMargin;
using _IPath = GrapeCity.DataVisualization.Chart.IPath;
using _Math = GrapeCity.DataVisualization.TypeScript.Math;
using _ArrayExtension = GrapeCity.DataVisualization.TypeScript.ArrayExtension;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Serves as both the view and its public view model: the lower-case members expose data model
    /// values and wrap the sub-views through _ViewModelUtility, while the underscore methods drive
    /// measurement, layout, rendering and hit testing for the owning ILegendView.
    /// </summary>
    public class _LegendItemView : _BaseView<ILegendView>, ILegendItemView
    {
        /// <summary>
        /// Built once in the constructor by the data model's label view builder, with this item
        /// passed in as its owner; it is never reassigned.
        /// </summary>
        private readonly ILegendItemLabelView _legendItemLabelView_;

        /// <summary>
        /// Created in the constructor after the label view, through _getLegendSymbol.
        /// </summary>
        protected readonly ILegendSymbolView _symbolView;

        /// <summary>
        /// Text style for filtered-out items. It is created lazily, either from an explicit option
        /// in _setFilteredOutLabelStyleByOption or by _applySymbolStyle during measurement, and it
        /// is applied only while the data model reports the item as filtered.
        /// </summary>
        private IStyle _filteredOutLabelStyle_;

        /// <summary>
        /// Cache for the merged label style. It is built on first use by _buildLabelBaseStyle and
        /// reused after that, so option changes made later do not reach it.
        /// </summary>
        private IStyle _baseLabelStyle_;

        public ILegendSymbolView _getSymbolView()
        {
            return _symbolView;
        }

        public string _getTitle()
        {
            return _data._title();
        }

        /// <summary>
        /// Counts the entries from relatedModels, so the result is zero for any data model that is
        /// not a data-point legend item.
        /// </summary>
        public int _getRelatedViewCount()
        {
            return relatedModels().Count();
        }

        /// <summary>
        /// The rectangle starts as the shared read-only rectangle until layout replaces it. _data
        /// has to be assigned before either builder is called, because both the label builder call
        /// and _getLegendSymbol read it.
        /// </summary>
        public _LegendItemView(ILegendView ownerView, ILegendItemDataModel data) : base(ownerView)
        {
            this._rectangle_ = _Rectangle.ReadOnlyRect;
            this._data = data;
            this._legendItemLabelView_ = data._getLegendItemLabelViewBuilder()._buildLegendItemLabelView(this);
            this._symbolView = this._getLegendSymbol();
        }

        /// <summary>
        /// Passes this item and the plot definition, reached through the itemized legend data model
        /// that owns this item's data, to the symbol view builder.
        /// </summary>
        protected ILegendSymbolView _getLegendSymbol()
        {
            var builder = this._data._getLegendSymbolViewBuilder();
            var plotDefinition = this._data._getIItemizedLegendDataModel()._getDefinition()._getPlotDefinition();

            return builder._buildLegendSymbolView(this, plotDefinition);
        }

        /// <summary>
        /// Called only from _updateHover, and only when the hover flag really changes; it passes
        /// the new state on to the label view.
        /// </summary>
        protected void _onHoverChanged()
        {
            this._legendItemLabelView_._updateHover(this._isHover());
        }

        public _ElementType type {
            get {
                return _ElementType.LegendItem;
            }
        }

        /// <summary>
        /// Looks up the view model of the owning legend view through _ViewUtility rather than
        /// returning the owner itself.
        /// </summary>
        public IViewModel parent {
            get {
                return _ViewUtility._findViewModel(this._owner);
            }
        }

        public string title {
            get {
                return this._data._title();
            }
        }

        public double? size {
            get {
                return this._data._size;
            }
        }

        public IColor color {
            get {
                return this._data._color();
            }
        }

        public string shape {
            get {
                return this._data._shape;
            }
        }

        /// <summary>
        /// Converted from the current label view on every read, so it reflects the label view as it
        /// is at that moment.
        /// </summary>
        public ILegendItemLabelModel label {
            get {
                return _ViewModelUtility._toLegendItemLabelModel(this._getLabelView());
            }
        }

        public ILegendItemSymbolModel symbol {
            get {
                return _ViewModelUtility._toLegendItemSymbolModel(this._symbolView);
            }
        }

        public bool visible {
            get {
                return this._visible;
            }
            set {
                this._visible = value;
            }
        }

        /// <summary>
        /// The setter goes through _updateSelected, which only stores the flag; unlike hover, a
        /// change sends no notification to the sub-views.
        /// </summary>
        public bool selected {
            get {
                return this._isSelected();
            }
            set {
                this._updateSelected(value);
            }
        }

        public bool hover {
            get {
                return this._isHover();
            }
            set {
                this._updateHover(value);
            }
        }

        /// <summary>
        /// Only data models of type _BaseDataPointLegendItemDataModel supply related point views.
        /// Any other data model, or a null one, returns a new empty list.
        /// </summary>
        public List<IViewModel> relatedModels()
        {
            var dataPointData = this._data as _BaseDataPointLegendItemDataModel;

            if((!(dataPointData is null))) {
                return _ArrayExtension.asArray<IViewModel>(dataPointData._getRelatedPointViews());
            }

            return new List<IViewModel>();
        }

        private bool _selected_;

        public bool _isSelected()
        {
            return this._selected_;
        }

        public void _updateSelected(bool value)
        {
            if (this._selected_ != value) {
                this._selected_ = value;
            }
        }

        private bool _hover_;

        public bool _isHover()
        {
            return this._hover_;
        }

        /// <summary>
        /// Returning early when the value is unchanged keeps _onHoverChanged from firing repeatedly
        /// for the same state.
        /// </summary>
        public void _updateHover(bool value)
        {
            if (this._hover_ != value) {
                this._hover_ = value;

                this._onHoverChanged();
            }
        }

        /// <summary>
        /// Builds a one-element list holding a rectangle shape made from the current _rectangle_.
        /// Before layout has run, that shape is based on the read-only placeholder rectangle.
        /// </summary>
        public List<IShape> shapes
        {
            get
            {
                return new List<IShape>() { this._buildShape() };
            }
        }

        /// <summary>
        /// Returns this item for the legend item, legend view, hover, selection and hit-test
        /// interface names; any other name goes to the base class.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "legendItem" || name == "ILegendItemModel"
            || name == "legendView"
            || name == "hoverView"
            || name == "selectingView"
            || name == "viewWithHitTest"
            )
                return this;

            return base.queryInterface(name);
        }

        /// <summary>
        /// Set only in the constructor; every size, style and option lookup in this class goes
        /// through it.
        /// </summary>
        public ILegendItemDataModel _data { get; private set; }

        /// <summary>
        /// Written by _measure as a copy of the measured item size.
        /// </summary>
        public ISize itemSize { get; set; }

        /// <summary>
        /// Written by _measure as a copy of the calculated symbol size. _layoutContent reads it and
        /// may replace its width or height with the size from the render context.
        /// </summary>
        public ISize symbolSize { get; set; }

        /// <summary>
        /// A null option leaves the style untouched. Otherwise the style is created on the first
        /// call, and each call applies its option on top of what earlier calls set.
        /// </summary>
        public void _setFilteredOutLabelStyleByOption(_ITextStyleOption option)
        {
            if (!(option is null)) {

                if (this._filteredOutLabelStyle_ == null)
                {
                    this._filteredOutLabelStyle_ = _StyleUtility._buildStyle();
                }

                _OptionUtility._applyTextStyleOption(this._filteredOutLabelStyle_, option);
            }
        }

        /// <summary>
        /// Returns null while the item is not filtered, so _applyLegendItemLabelStyle then adds no
        /// filtered-out styling over the base style.
        /// </summary>
        public IStyle _getFilteredOutLabelStyle()
        {
            if (this._data._filtered)
            {
                return this._filteredOutLabelStyle_;
            }

            return null;
        }

        private IStyle _filteredOutSymbolStyle_;

        public IStyle _filteredOutSymbolStyle
        {
            get
            {
                return this._filteredOutSymbolStyle_;
            }
            set
            {
                this._filteredOutSymbolStyle_ = value;
            }
        }

        private IRectangle _rectangle_;

        public IRectangle _rectangle()
        {
            return this._rectangle_;
        }

        /// <summary>
        /// Forwards the option to the data model; this view keeps no copy of it.
        /// </summary>
        public void _initWithOption(_ILegendItemOption option)
        {
            this._data._applyOption(option);
        }

        /// <summary>
        /// Returns the text style of the item's own option, or null when the data model has no item
        /// option.
        /// </summary>
        public _ITextStyleOption _textStyle()
        {
            if (!(this._data._getLegendItemOption() is null))
            {
                return this._data._getLegendItemOption().textStyle;
            }

            return null;
        }

        public ILegendView _getLegendView()
        {
            return this._owner;
        }

        /// <summary>
        /// Turns the first padding option found by _getPaddingOption into a margin, using 0 for
        /// each side that is missing, and returns null when no level defines padding. For example,
        /// an option with left 4 and top 2 only gives the margin (4, 2, 0, 0).
        /// </summary>
        public _IMargin _itemMargin()
        {
            IPaddingOption option = this._getPaddingOption();

            if(option is null)
            {
                return null;
            }

            return new _Margin(
                option.left != null ? option.left.value : 0,
                option.top != null ? option.top.value : 0,
                option.right != null ? option.right.value : 0,
                option.bottom != null ? option.bottom.value : 0
                );
        }

        /// <summary>
        /// Looks for itemPadding in this order: this legend's own option, then the plot area's
        /// legend option, then the global config legend option. The first non-null value is
        /// returned, and null when none of them sets it.
        /// </summary>
        private _IPaddingOption _getPaddingOption()
        {
            _IPaddingOption itemPadding = this._data._getIItemizedLegendDataModel()._getLegendOption().itemPadding;
            if (!(itemPadding is null))
            {
                return itemPadding;
            }

            var plotAreaView = this._owner._getPlotAreaView();

            _IGlobalLegendOption plotAreaLegendOption = plotAreaView._getDefinition()._plotAreaOption.legend;
            itemPadding = !(plotAreaLegendOption is null) ? plotAreaLegendOption.itemPadding : null;
            if (!(itemPadding is null))
            {
                return itemPadding;
            }

            _IGlobalLegendOption configLegendOption = plotAreaView._getDefinition()._getDvConfigOption().legend;
            itemPadding = !(configLegendOption is null) ? configLegendOption.itemPadding : null;
            if (!(itemPadding is null))
            {
                return itemPadding;
            }

            return null;
        }

        /// <summary>
        /// Delegates to the label view; both _measure and _layoutContent choose how much width to
        /// give the label based on whether the result is Clip.
        /// </summary>
        public _TextOverflow _textOverflow()
        {
            return this._getLabelView()._textOverflow();
        }

        /// <summary>
        /// Only answers for the z-level that is being tested. Inside the item rectangle, the label
        /// and then the symbol are asked first, so a hit on either of them returns their more
        /// specific result. Otherwise the item itself is the result.
        /// </summary>
        public IHitTestResult _hitTest(_IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
                return null;

            IHitTestResult result = null;

            IRectangle rect = this._rectangle();
            if(!(rect is null)) {
                if (rect.contains(point)) {
                    var labelView = this._getLabelView();

                    if (!(labelView is null)) {
                        result = labelView._hitTest(point, currentZLevel, prediction);

                        if (!(result is null))
                        {
                            return result;
                        }

                    }

                    var symbolView = this._symbolView;
                    if (!(symbolView is null))
                    {
                        result = symbolView._hitTest(point, currentZLevel, prediction);

                        if (!(result is null))
                        {
                            return result;
                        }
                    }

                    // The fallback result names this item as both the view and the model of the
                    // hit.
                    result = new HitTestResult(point, this, this, _ElementType.LegendItem, null);

                    // When a prediction is supplied and it rejects the fallback result, no hit is
                    // reported; with no prediction, the result is returned as it is.
                    if (!(prediction is null) && (prediction is null || !prediction.predicate(result)))
                    {
                        return null;
                    }
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Example with label position Right, a label of 50x12, a symbol of 10x10, an item space of
        /// 2 and zero padding: the width is 50+10+2=62 and the height is max(10,12)=12. Each
        /// dimension is then capped at the suggested size.
        /// </summary>
        public IRectangleViewMetricsResult _measure(IRender render, _ISize suggestedSize)
        {
            render.beginTransform();
            // Makes sure the filtered-out label style exists before the label style is applied
            // further down.
            this._applySymbolStyle(render);

            // As _getPadding is written, all four padding values are 0.
            var padding = this._getPadding();
            double leftPadding = padding.left != null ? padding.left.value : 0;
            double topPadding = padding.top != null ? padding.top.value : 0;
            double rightPadding = padding.right != null ? padding.right.value : 0;
            double bottomPadding = padding.bottom != null ? padding.bottom.value : 0;

            // Works on a clone, so the caller's suggested size is not changed by the padding
            // subtraction.
            suggestedSize = suggestedSize.clone();
            suggestedSize.width -= leftPadding + rightPadding;
            suggestedSize.height -= topPadding + bottomPadding;

            _ISize itemSizeResult = DrawingFactory.buildSize(0, 0);
            _ISize sizeResult = DrawingFactory.buildSize(0, 0);
            // The symbol size is calculated inside its own transform scope, which is restored
            // before the label style is applied to the render.
            _ISize symbolSize = this._calculateSymbolSize(render);

            render.restoreTransform();
            render.beginTransform();

            this._applyLegendItemLabelStyle(render);

            // With Clip, the label is offered the whole padded width. Otherwise, for Left or Right
            // label positions, the symbol width and the gap are removed first, so the label is
            // measured against the space left beside the symbol.
            if (this._textOverflow() == _TextOverflow.Clip)
            {
                itemSizeResult = this._measureLabel(this._legendItemLabelView_, render, suggestedSize);
            }
            else
            {
                var labelSuggestedSize = suggestedSize.clone();
                if(this._owner._labelPosition() == _Position.Left
                    || this._owner._labelPosition() == _Position.Right)
                {
                    labelSuggestedSize.width -= symbolSize.width + this._itemSpace();
                }

                itemSizeResult = this._measureLabel(this._legendItemLabelView_, render, labelSuggestedSize);
            }

            // For Left and Right, the symbol and label sit side by side: the widths add up and the
            // taller one sets the height. For Top and Bottom they are stacked: the heights add up
            // and the wider one sets the width. The item space goes into the summed dimension.
            _Position labelPosition = this._owner._labelPosition();
            switch (labelPosition)
            {
                case _Position.Left:
                    {
                        sizeResult.width+= itemSizeResult.width + symbolSize.width + this._itemSpace();
                        sizeResult.height += symbolSize.height > itemSizeResult.height ? symbolSize.height : itemSizeResult.height;
                    }
                    break;
                case _Position.Right:
                    {
                        sizeResult.width += itemSizeResult.width + symbolSize.width + this._itemSpace();
                        sizeResult.height += symbolSize.height > itemSizeResult.height ? symbolSize.height : itemSizeResult.height;
                    }
                    break;
                case _Position.Top:
                    {
                        sizeResult.width += itemSizeResult.width > symbolSize.width ? itemSizeResult.width : symbolSize.width;
                        sizeResult.height += symbolSize.height + itemSizeResult.height + this._itemSpace();
                    }
                    break;
                case _Position.Bottom:
                    {
                        sizeResult.width += itemSizeResult.width > symbolSize.width ? itemSizeResult.width : symbolSize.width;
                        sizeResult.height += symbolSize.height + itemSizeResult.height + this._itemSpace();
                    }
                    break;
            }

            // Padding is added back to each dimension, and the total is then capped at the
            // suggested size.
            sizeResult.width += leftPadding + rightPadding;

            if(sizeResult.width > suggestedSize.width)
            {
                sizeResult.width = suggestedSize.width;
            }

            sizeResult.height += topPadding + bottomPadding;

            if(sizeResult.height > suggestedSize.height)
            {
                sizeResult.height = suggestedSize.height;
            }

            render.restoreTransform();

            // Copies are stored, so later changes that _layoutContent makes to symbolSize do not
            // reach the returned metrics or the local values.
            this.itemSize = sizeResult.clone();
            this.symbolSize = symbolSize.clone();
            return new _RectangleViewMetricsResult(sizeResult);
        }

        /// <summary>
        /// Layout needs the symbolSize that _measure stores, so _measure has to run first.
        /// </summary>
        public void _layout(IRender render, _IRectangle rectangle, IRenderContext context)
        {
            this._layoutContent(render, rectangle, context);
        }

        private void _updateRectangle(_IRectangle rect)
        {
            this._rectangle_ = rect;
        }

        /// <summary>
        /// The rectangle shape takes the center of the laid-out rectangle together with its width
        /// and height.
        /// </summary>
        private IShape _buildShape()
        {
            return new _RectangleShape(this._rectangle_.center.x, this._rectangle_.center.y, this._rectangle_.width, this._rectangle_.height, 0);
        }

        protected override string _getClassName()
        {
            return "_LegendItemView";
        }

        public ILegendItemLabelView _getLabelView()
        {
            return this._legendItemLabelView_;
        }

        /// <summary>
        /// Returns zero padding on every side; the item's own padding from options is reached
        /// through _itemMargin instead.
        /// </summary>
        private IPaddingOption _getPadding()
        {
            return _PaddingUtility._buildPadding(0, 0, 0, 0);
        }

        /// <summary>
        /// Applies the text styles in this order: config textStyle, plot-area textStyle, config
        /// legend textStyle, plot-area legend textStyle, the owner legend's textStyle, and then
        /// this item's own textStyle. The result is cached in _baseLabelStyle_.
        /// </summary>
        private IStyle _buildLabelBaseStyle()
        {
            if (this._baseLabelStyle_ == null)
            {
                this._baseLabelStyle_ = _StyleUtility._buildStyle();

                _OptionUtility._applyTextStyleOption(this._baseLabelStyle_, this._owner._getPlotAreaView()._getDefinition()._getDvConfigOption().textStyle);
                _OptionUtility._applyTextStyleOption(this._baseLabelStyle_, this._owner._getPlotAreaView()._getDefinition()._plotAreaOption.textStyle);

                var legendOption = this._owner._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
                if(!(legendOption is null))
                {
                    if(!(legendOption.textStyle is null))
                    {
                        _OptionUtility._applyTextStyleOption(this._baseLabelStyle_, legendOption.textStyle);
                    }
                }

                legendOption = this._owner._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
                if (!(legendOption is null))
                {
                    if (!(legendOption.textStyle is null))
                    {
                        _OptionUtility._applyTextStyleOption(this._baseLabelStyle_, legendOption.textStyle);
                    }
                }

                _OptionUtility._applyTextStyleOption(this._baseLabelStyle_, this._owner._option.textStyle);
                _OptionUtility._applyTextStyleOption(this._baseLabelStyle_, this._textStyle());
            }
            return this._baseLabelStyle_;
        }

        /// <summary>
        /// Looks for itemSpace in this order: the global config legend option, then the plot-area
        /// legend option, then this legend's own option. The first value found is used, and 2 when
        /// none of them sets it. This order is the reverse of the one used for padding.
        /// </summary>
        protected virtual double _itemSpace()
        {
            _IGlobalLegendOption configLegendOption = this._owner._getPlotAreaView()._getDefinition()._getDvConfigOption().legend;
            if (!(configLegendOption is null)) {
                if(!(configLegendOption.itemSpace is null))
                {
                    return configLegendOption.itemSpace.value;
                }
            }

            _IGlobalLegendOption legendOption = this._owner._getPlotAreaView()._getDefinition()._plotAreaOption.legend;
            if (!(legendOption is null))
            {
                if (!(legendOption.itemSpace is null))
                {
                    return legendOption.itemSpace.value;
                }
            }

            if(!(this._data._getIItemizedLegendDataModel()._getLegendOption().itemSpace is null))
            {
                return this._data._getIItemizedLegendDataModel()._getLegendOption().itemSpace.value;
            }

            return 2;
        }

        /// <summary>
        /// Measures the label with the label style applied, inside its own transform. A label
        /// measuring 0x0 gets a height taken from measuring the sample string "test", using the
        /// larger of its width and height, so an empty label still takes up a row; its width stays
        /// 0.
        /// </summary>
        private _ISize _measureLabel(ILegendItemLabelView measurable, IRender render, _ISize suggestedSize)
        {
            render.beginTransform();

            this._applyLegendItemLabelStyle(render);

            _ISize size = measurable._measure(render, suggestedSize)._size;

            if(size.width == 0 && size.height == 0)
            {
                _ISize metrics = render.measureSingleLineString("test");

                var itemHeight = _Math.max(metrics.width, metrics.height);
                size.height = itemHeight;
            }

            render.restoreTransform();

            return size;
        }

        /// <summary>
        /// Computes a padded inner rectangle, measures the label again against the space available
        /// for it, and then places the symbol and the label according to the owner's label
        /// position. At the end it stores the item's resulting rectangle.
        /// </summary>
        protected void _layoutContent(IRender render, _IRectangle rectangle, IRenderContext context)
        {
            render.beginTransform();

            var _padding = this._getPadding();
            double leftPadding = _padding.left != null ? _padding.left.value : 0;
            double topPadding = _padding.top != null ? _padding.top.value : 0;
            double rightPadding = _padding.right != null ? _padding.right.value : 0;
            double bottomPadding = _padding.bottom != null ? _padding.bottom.value : 0;

            var padding_rectangle = DrawingFactory.buildRectangle(rectangle.left + leftPadding, rectangle.top + topPadding, rectangle.width - leftPadding - rightPadding, rectangle.height - topPadding - bottomPadding);

            _ISize labelSize = DrawingFactory.buildSize(0, 0);
            // Read from the value cached by _measure, not calculated again.
            _ISize symbolSize = this.symbolSize;
            if(this._textOverflow() == _TextOverflow.Clip)
            {
                labelSize = this._measureLabel(this._legendItemLabelView_, render, padding_rectangle.size);
            }
            else
            {
                var labelRect = padding_rectangle.clone();
                if(this._owner._labelPosition() == _Position.Left
                    || this._owner._labelPosition() == _Position.Right)
                {
                    labelRect.width -= symbolSize.width + this._itemSpace();
                }

                labelSize = this._measureLabel(this._legendItemLabelView_, render, labelRect.size);
            }

            // When the render context supplies a symbol size, it replaces one dimension of the
            // symbol size: the width for Left and Right in non-horizontal orientation, and the
            // height for Top and Bottom in horizontal orientation.
            _ISize symbolSizeContext = context._legendSymbolSize;
            _Position labelPosition = this._owner._labelPosition();
            switch (labelPosition)
            {
                // The symbol sits at the right edge and the label at the left. Both are centered
                // vertically within a band whose height is max(label, symbol), or the whole inner
                // height in horizontal orientation. For example, with a label height of 12 and a
                // symbol height of 10, the symbol is placed 1 below the top and the label 0 below
                // it.
                case _Position.Left:
                    {
                        var itemCenterY = _Math.max(labelSize.height, symbolSize.height);

                        if(this._owner._orientation() == _Orientation.Horizontal)
                        {
                            itemCenterY = padding_rectangle.height;
                        }
                        else
                        {
                            if(symbolSizeContext!=null)
                            {
                                symbolSize.width = symbolSizeContext.width;
                            }
                        }

                        var symbolRectangle = DrawingFactory.buildRectangle(padding_rectangle.right - symbolSize.width, padding_rectangle.top + (itemCenterY - symbolSize.height) / 2, symbolSize.width, symbolSize.height);
                        this._symbolView._layout(render, symbolRectangle, context);

                        var labelRectangle = DrawingFactory.buildRectangle(padding_rectangle.left, padding_rectangle.top + (itemCenterY - labelSize.height) / 2, labelSize.width, labelSize.height);
                        this._layoutLabel(render, context, labelRectangle);

                        // Keeps the given width and sets the height to the band height plus the
                        // vertical padding.
                        this._updateRectangle(DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.width, itemCenterY + topPadding + bottomPadding));
                    }
                    break;
                // Mirrors Left: the symbol is at the left edge and the label starts after the
                // symbol width plus the item space.
                case _Position.Right:
                    {
                        var itemCenterY = _Math.max(labelSize.height, symbolSize.height);

                        if (this._owner._orientation() == _Orientation.Horizontal)
                        {
                            itemCenterY = padding_rectangle.height;
                        }
                        else
                        {
                            if (symbolSizeContext != null)
                            {
                                symbolSize.width = symbolSizeContext.width;
                            }
                        }

                        var symbolRectangle = DrawingFactory.buildRectangle(padding_rectangle.left, padding_rectangle.top + (itemCenterY - symbolSize.height) / 2, symbolSize.width, symbolSize.height);
                        this._symbolView._layout(render, symbolRectangle, context);

                        var labelRectangle = DrawingFactory.buildRectangle(padding_rectangle.left + symbolSize.width + this._itemSpace(), padding_rectangle.top + (itemCenterY - labelSize.height) / 2, labelSize.width, labelSize.height);
                        this._layoutLabel(render, context, labelRectangle);

                        this._updateRectangle(DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.width, itemCenterY + topPadding + bottomPadding));
                    }
                    break;
                // The label is on top and the symbol below it, after the item space. Both are
                // centered horizontally within a band whose width is max(label, symbol), or the
                // whole inner width in non-horizontal orientation.
                case _Position.Top:
                    {
                        var itemCenterX = _Math.max(labelSize.width, symbolSize.width);

                        if (this._owner._orientation() == _Orientation.Horizontal)
                        {
                            if (symbolSizeContext != null)
                            {
                                symbolSize.height = symbolSizeContext.height;
                            }
                        }
                        else
                        {
                            itemCenterX = padding_rectangle.width;
                        }

                        var symbolRectangle = DrawingFactory.buildRectangle(padding_rectangle.left + (itemCenterX - symbolSize.width) / 2, padding_rectangle.top + labelSize.height + this._itemSpace(), symbolSize.width, symbolSize.height);
                        this._symbolView._layout(render, symbolRectangle, context);

                        var labelRectangle = DrawingFactory.buildRectangle(padding_rectangle.left + (itemCenterX - labelSize.width) / 2, padding_rectangle.top, labelSize.width, labelSize.height);
                        this._layoutLabel(render, context, labelRectangle);

                        // The width is the band width plus the horizontal padding; the height is
                        // the symbol height, the label height, the gap and the vertical padding
                        // added together.
                        this._updateRectangle(DrawingFactory.buildRectangle(rectangle.left, rectangle.top, itemCenterX + leftPadding + rightPadding, symbolSize.height + labelSize.height + this._itemSpace() + topPadding + bottomPadding));
                    }
                    break;
                // Mirrors Top: the symbol is at the top and the label sits below it after the item
                // space, both centered in the same band.
                case _Position.Bottom:
                    {
                        var itemCenterX = _Math.max(labelSize.width, symbolSize.width);

                        if (this._owner._orientation() == _Orientation.Horizontal)
                        {
                            if (symbolSizeContext != null)
                            {
                                symbolSize.height = symbolSizeContext.height;
                            }
                        }
                        else
                        {
                            itemCenterX = padding_rectangle.width;
                        }

                        var symbolRectangle = DrawingFactory.buildRectangle(padding_rectangle.left + (itemCenterX - symbolSize.width) / 2, padding_rectangle.top, symbolSize.width, symbolSize.height);
                        this._symbolView._layout(render, symbolRectangle, context);

                        var labelRectangle = DrawingFactory.buildRectangle(padding_rectangle.left + (itemCenterX - labelSize.width) / 2, padding_rectangle.top + symbolSize.height + this._itemSpace(), labelSize.width, labelSize.height);
                        this._layoutLabel(render, context, labelRectangle);

                        this._updateRectangle(DrawingFactory.buildRectangle(rectangle.left, rectangle.top, itemCenterX + leftPadding + rightPadding, symbolSize.height + labelSize.height + this._itemSpace() + topPadding + bottomPadding));
                    }
                    break;
            }

            render.restoreTransform();
        }

        private void _layoutLabel(IRender render, IRenderContext context, _IRectangle rectangle)
        {
            this._getLabelView()._layout(render, rectangle, context);
        }

        /// <summary>
        /// The label is drawn first and the symbol after it, so the symbol paints over the label
        /// wherever they overlap.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            this._renderLabel(render, context);

            this._renderSymbol(render, context);
        }

        private void _renderLabel(IRender render, IRenderContext context)
        {
            var labelView = this._getLabelView();

            labelView._render(render, context);

        }

        /// <summary>
        /// Clears all render styles inside a transform scope, so label styles applied earlier do
        /// not reach the symbol; the scope is restored after drawing.
        /// </summary>
        private void _renderSymbol(_IRender render, IRenderContext context)
        {
            var symbolView = this._symbolView;
            if (!(symbolView is null))
            {
                render.beginTransform();

                _StyleUtility._clearAllStyle(render);

                symbolView._render(render, context);

                render.restoreTransform();
            }
        }

        /// <summary>
        /// Acts only for filtered items, and only when no filtered-out style exists yet. It builds
        /// that style with a text fill taken from the base label fill, or from the render's current
        /// fill when the base sets none, passed to _toStringColor with 0.3. A style already set by
        /// _setFilteredOutLabelStyleByOption is left as it is.
        /// </summary>
        private void _applySymbolStyle(_IRender render)
        {
            if (this._data._filtered)
            {
                if (this._filteredOutLabelStyle_ == null)
                {
                    var _labelStyle = this._buildLabelBaseStyle();

                    this._filteredOutLabelStyle_ = _StyleUtility._buildStyle();

                    var textFill = _ColorUtility._toStringColor(_labelStyle.textFill == null ? render.textFill : _labelStyle.textFill, 0.3);
                    if (textFill != null)
                    {
                        this._filteredOutLabelStyle_.textFill = textFill;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the base label style first and then the filtered-out style on top; the second
        /// call receives null when the item is not filtered.
        /// </summary>
        protected void _applyLegendItemLabelStyle(_IRender render)
        {
            _StyleUtility._applyAllStyle(render, this._buildLabelBaseStyle());
            _StyleUtility._applyAllStyle(render, this._getFilteredOutLabelStyle());
        }

        /// <summary>
        /// Starts from the symbol view's own size. A symbol policy chosen from the legend's plugins
        /// and the plot area's plugin collection can replace it.
        /// </summary>
        protected virtual ISize _calculateSymbolSize(IRender render)
        {
            var symbolSize = this._symbolView._calculateSymbolSize(render);

            var pluginCollection = this._owner._getPlotAreaView()._getDefinition()._pluginCollection;
            var plugins = this._owner._getDefinition()._getLegendOption().plugins;

            var policy = _BuildInLegendItemSymbolPolicyBuilderCollection._defaultBuildInLegendItemSymbolPolicyBuilders()._getLegendItemSymoblPolicy(plugins, pluginCollection);

            // A sized item (a size legend's range) keeps its symbol view's size, as the Sjs item views do.
            if(!(policy is null) && (this._data._size == null || !this._symbolView._showSymbol()))
            {
                var size = policy._calculateSymbolSize();
                if(!(size is null))
                {
                    // A negative dimension from the policy keeps the symbol view's value for that
                    // dimension. For example, a policy size of (-1, 8) with a symbol size of (10,
                    // 10) gives (10, 8).
                    size.width = size.width < 0 ? symbolSize.width : size.width;
                    size.height = size.height < 0 ? symbolSize.height : size.height;
                    return size;
                }
            }

            return symbolSize;
        }
    }
}
