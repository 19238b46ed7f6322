/*
 * Provides the shared base for a data-visualization view that owns an optional header view, an
 * optional footer view and a list of plot area views, all built once in the constructor from the
 * definition's config and plot options. Subclasses supply the header and footer through the two
 * abstract factories. Layout runs from _layout, which stores the rectangle and may create a
 * background shape, through _layoutContent, which removes stroke and padding, into
 * _layoutInnerContent, which puts the header at the top and the footer at the bottom and hands the
 * rest to _PlotAreaLayout. Rendering, hit testing, data loading, querying and disposal then walk
 * the same children, using the rectangle stored by the last _layout.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseDvView<THeaderView,TFooterView>: IDvView, IWithSelectedStyleOption, IWithUnselectedStyleOption where THeaderView : class, IHeaderView, IRectangleViewMetrics where TFooterView : class, IFooterView, IRectangleViewMetrics
    {
        #region private fields

        /// <summary>
        /// Backing fields for the _transform, _visible, _zLevel and _zIndex properties; the
        /// constructor assigns them through those properties.
        /// </summary>
        private IMatrix _transformValue;
        private bool _visibleValue;
        private int _zLevelValue;
        private int _zIndexValue;

        /// <summary>
        /// Cached by _getDefaultStyle on first use and returned as the same instance afterwards.
        /// </summary>
        private IStyle _styleValue;

        /// <summary>
        /// Holds a clone of the last rectangle given to _setRectangle; before the first layout it
        /// is _Rectangle.ReadOnlyRect.
        /// </summary>
        private IRectangle _rectangle;
        /// <summary>
        /// Built once by _getStyle from the config on first use and reused after that.
        /// </summary>
        private IStyle _backgroundStyle;

        /// <summary>
        /// Assigned by _layout when the fill is not transparent or the stroke width is positive;
        /// while it is null, _drawView draws no background.
        /// </summary>
        private IRectangleGraphicsShape _backgroundShape;
        #endregion

        #region protected fields

        protected readonly IDvDefinition _definition;
        protected readonly THeaderView _headerView;
        protected readonly TFooterView _footerView;
        /// <summary>
        /// Filled once in the constructor; the order is creation order, which rendering follows and
        /// _hitTest walks backwards.
        /// </summary>
        protected readonly List<IPlotAreaView> _plotAreaViews;

        #endregion

        #region abstract methods

        /// <summary>
        /// Called from the base constructor, so it runs before any subclass constructor body and
        /// must not rely on subclass fields being initialized yet.
        /// </summary>
        protected abstract THeaderView _createHeaderView(IConfigOption option);

        protected abstract TFooterView _createFooterView(IConfigOption option);

        #endregion

        /// <summary>
        /// _definition must be assigned before _getDvConfigOption reads it, and header and footer
        /// are created before the plot areas.
        /// </summary>
        public _BaseDvView(IDvDefinition dvDefinition) {
            _transform = null;
            _definition = dvDefinition;
            var option = _getDvConfigOption();

            _zIndex = 0;
            _visible = true;

            _headerView = _createHeaderView(option);
            _footerView = _createFooterView(option);

            _zLevel = 0;

            _rectangle = _Rectangle.ReadOnlyRect;

            // When option.plotAreas is null or empty, one plot area is created per plot option
            // instead.
            _plotAreaViews = _createPlotAreaViews(option.plotAreas, _definition._plotOptions);
        }

        /// <summary>
        /// On first call builds an empty style and sets a 12px font, black text, zero stroke width
        /// and transparent stroke and fill; callers share this instance, and _applyStyle clones it
        /// before use.
        /// </summary>
        public IStyle _getDefaultStyle() {
            if (_styleValue == null) {

                _styleValue = _StyleUtility._buildStyle(null, null, null, null, null, null, null);

                _styleValue.fontSize = "12px";
                _styleValue.fontFamily = null;
                
                _styleValue.textFill = "black";
                _styleValue.strokeWidth = 0;
                _styleValue.stroke = new _CssColor("transparent");
                _styleValue.fill = new _CssColor("transparent");
            }

            return _styleValue;
        }

        /// <summary>
        /// Passes data layout to each plot area in list order.
        /// </summary>
        public void _layoutData() {
            foreach (var plotAreaView in _plotAreaViews) {
                plotAreaView._layoutData();
            }
        }

        protected IConfigOption _getDvConfigOption() {
            return _definition._dvConfigOption;
        }

        protected IPaddingOption _getPaddings() {
            return _getDvConfigOption().padding;
        }

        /// <summary>
        /// Children get the rectangle left after stroke width and padding are removed, not the full
        /// view rectangle.
        /// </summary>
        protected void _layoutContent(IRender render,IRectangle rectangle,IRenderContext context) {
            var innerRectangle = _calculateInnerRectangle(rectangle);

            this._layoutInnerContent(render, innerRectangle, context);
        }

        /// <summary>
        /// The background is drawn only when this view's z level equals the context's current z
        /// level, while the inner content is handed on on every call, using an inner rectangle
        /// recomputed from the stored rectangle.
        /// </summary>
        protected void _drawView(IRender render,IRenderContext context) {
            if (this._backgroundShape != null) {
                render.beginTransform();
                if (_zLevel == context._currentZLevel) {
                    var shape = this._backgroundShape;
                    _StyleUtility._applyStyle(render, shape._getStyle());
                    shape._draw(render);
                }
                render.restoreTransform();
            }
            this._renderInnerContent(render, _calculateInnerRectangle(_getRectangle()), context);
        }

        /// <summary>
        /// The header takes its measured height from the top and is centred horizontally; e.g. a
        /// 400x300 area at (0,0) with a 200x40 header gives the header (100,0,200,40) and leaves
        /// (0,40,400,260) for the rest.
        /// </summary>
        protected void _layoutInnerContent(IRender render,IRectangle rectangle, IRenderContext context) {
            render.beginTransform();
            _applyStyle(render);

            // Works on a clone so that clamping negative sizes to zero leaves the caller's
            // rectangle unchanged.
            rectangle = rectangle.clone();
            if (rectangle.width < 0) {
                rectangle.width = 0;
            }
            if (rectangle.height < 0) {
                rectangle.height = 0;
            }

            // innerRectangle shrinks as header and footer take space, while rectangle keeps the
            // full size for measuring and for percent heights.
            var innerRectangle = rectangle.clone();
            var headerView = _headerView;
            if (headerView != null) {
                var headerSize = headerView._measure(render, DrawingFactory.buildSize(rectangle.width, rectangle.height));

                var headerRect = DrawingFactory.buildRectangle(innerRectangle.left + (innerRectangle.width - headerSize._size.width) / 2, innerRectangle.top, headerSize._size.width, headerSize._size.height);

                innerRectangle.top += headerRect.height;
                innerRectangle.height -= headerSize._size.height;

                headerView._layout(render, headerRect, context);
            }

            var footerView = _footerView;
            if (footerView != null) {
                var footerContentRect = innerRectangle.clone();

                // The footer is measured against the full rectangle, not against the space left
                // after the header.
                var footerSizeResult = footerView._measure(render, DrawingFactory.buildSize(rectangle.width, rectangle.height));

                // By default the footer spans the full remaining width.
                var width = footerContentRect.width;

                var widthOption = _getDvConfigOption().footer.width;

                // AUTO switches to the measured width only when its value equals NONE; PIXEL uses
                // the value as pixels; PERCENT multiplies the value by the available width, so 0.5
                // of 400 gives 200.
                if (widthOption != null) {
                    if (widthOption.type == HeaderFooterWidthOptionType.AUTO) {
                        if (_EnumExtension._equalWithEnum(widthOption.value,HeaderFooterWidthOptionType.NONE)) {
                            width = footerSizeResult._size.width;
                        }
                    } else if (widthOption.type == HeaderFooterWidthOptionType.PIXEL) {
                        width = widthOption.value;
                    } else if (widthOption.type == HeaderFooterWidthOptionType.PERCENT) {
                        width = widthOption.value * footerContentRect.width;
                    }
                }

                // A narrower footer is centred: with 400 available and a width of 200, left moves
                // right by 100. A larger width is ignored, so the footer never exceeds the
                // available width.
                if (width < footerContentRect.width) {
                    footerContentRect.left += (footerContentRect.width - width) / 2;
                    footerContentRect.width = width;
                }

                var heightOption = _getDvConfigOption().footer.height;
                var maxHeightOption = _getDvConfigOption().footer.maxHeight;

                // When maxHeight is set, the height option is not consulted and the measured
                // height is only capped; e.g. PERCENT 0.25 of a 300 high rectangle caps it at 75.
                // Any other type keeps the infinite limit, so nothing is capped.
                if (maxHeightOption != null) {
                    double maxFooterHeight = Double.PositiveInfinity;
                    if (maxHeightOption.type == HeaderFooterHeightOptionType.PERCENT) {
                        maxFooterHeight = maxHeightOption.value * rectangle.height;
                    } else if (maxHeightOption.type == HeaderFooterHeightOptionType.PIXEL) {
                        maxFooterHeight = maxHeightOption.value;
                    }

                    if (footerSizeResult._size.height > maxFooterHeight) {
                        footerSizeResult._size.height = maxFooterHeight;
                    }
                } else if (heightOption != null) {
                    if (heightOption.type == HeaderFooterHeightOptionType.PERCENT) {
                        footerSizeResult._size.height = heightOption.value * rectangle.height;
                    } else if (heightOption.type == HeaderFooterHeightOptionType.PIXEL) {
                        footerSizeResult._size.height = heightOption.value;
                    }
                }

                // The height cannot exceed what the header left, so the footer never overlaps the
                // header area.
                if (footerSizeResult._size.height > innerRectangle.height) {
                    footerSizeResult._size.height = innerRectangle.height;
                }

                // The footer sits flush with the bottom of the remaining area, which then shrinks
                // by the footer height.
                footerView._layout(render, DrawingFactory.buildRectangle(footerContentRect.left, innerRectangle.bottom - footerSizeResult._size.height, footerContentRect.width, footerSizeResult._size.height), context);
                innerRectangle.height -= footerSizeResult._size.height;
            }

            // After _analyse divides innerRectangle among the plot areas, each one is laid out in
            // the rectangle it then reports from _getRectangle.
            var plotAreaLayout = new _PlotAreaLayout(_getDvConfigOption().plotAreaLayout);
            plotAreaLayout._analyse(_plotAreaViews, innerRectangle);

            foreach (var plotAreaView in _plotAreaViews) {
                plotAreaView._layout(render, plotAreaView._getRectangle(), context);
            }

            render.restoreTransform();
        }

        /// <summary>
        /// Drawn as header, then footer, then plot areas, all inside one transform carrying this
        /// view's style.
        /// </summary>
        protected void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context) {
            render.beginTransform();
            _applyStyle(render);

            var headerView = _headerView;
            if (headerView != null) {
                headerView._render(render, context);
            }

            var footerView = _footerView;
            if (footerView != null) {
                footerView._render(render, context);
            }

            foreach (var plotAreaView in _plotAreaViews) {
                plotAreaView._render(render, context);
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Applies a clone of the default style first, then the config style and text style
        /// options, in that order.
        /// </summary>
        protected void _applyStyle(IRender render) {
            var style = _StyleCloneMaker._styleCloneMaker._cloneOf(_getDefaultStyle());

            _StyleUtility._applyAllStyle(render, style);
            _OptionUtility._applyStyleOption(render, _getDvConfigOption().style);
            _OptionUtility._applyTextStyleOption(render, _getDvConfigOption().textStyle);
        }

        /// <summary>
        /// A missing padding side counts as 0; e.g. left and right paddings of 10 reduce the width
        /// by 20. The result can have negative size, which _layoutInnerContent clamps to zero.
        /// </summary>
        protected IRectangle _calculateInnerRectangle(IRectangle rectangle) {
            var innerRectangle = rectangle.clone();

            var strokeWidth = _getStyle().strokeWidth;
            if (strokeWidth != null && strokeWidth > 0) {
                // Inflating by the negative stroke width pulls the content inside the border.
                innerRectangle.inflate(-strokeWidth.Value, -strokeWidth.Value);
            }

            var paddings = _getPaddings();

            if (paddings != null) {
                double left = paddings.left != null ? paddings.left.value : 0;
                double top = paddings.top != null ? paddings.top.value : 0;
                double right = paddings.right != null ? paddings.right.value : 0;
                double bottom = paddings.bottom != null ? paddings.bottom.value : 0;

                innerRectangle = DrawingFactory.buildRectangle(innerRectangle.left + left, innerRectangle.top + top, innerRectangle.width - left - right, innerRectangle.height - top - bottom);
            }

            return innerRectangle;
        }

        /// <summary>
        /// Uses the explicit plot area options when there are any; otherwise creates one plot area
        /// per plot option.
        /// </summary>
        private List<IPlotAreaView> _createPlotAreaViews(List<IPlotAreaOption> plotAreaOptions,List<IPlotOption> plotOptions) {
            var plotAreaViews = new List<IPlotAreaView>();

            if (plotAreaOptions != null && plotAreaOptions.Count > 0) {
                foreach (var plotAreaOption in plotAreaOptions) {
                    // Null options and null views are skipped, and the index passed on is the
                    // count of views already created, so indexes stay consecutive.
                    if (plotAreaOption != null) {
                        var plotAreaView = _createPlotAreaView(_createPlotAreaViewBuilder(plotAreaOption, plotOptions), plotAreaViews.Count);
                        if (plotAreaView != null) {
                            plotAreaViews.push(plotAreaView);
                        }
                    }
                }
            } else {
                // Each generated plot area gets a fresh option holding a single plot option and is
                // placed in column 0, with rows numbered 0, 1, 2 in plot order.
                var row = 0;
                for (var i = 0; i < plotOptions.Count; i++) {
                    var plotAreaOption = new _PlotAreaOption(null, null);

                    var plotAreaView = _createPlotAreaView(_createPlotAreaViewBuilder(plotAreaOption,new List<IPlotOption>() { plotOptions.get(i)}), plotAreaViews.Count);

                    plotAreaOption.column = 0;
                    plotAreaOption.row = row;
                    row += 1;
                    if (plotAreaView != null) {
                        plotAreaViews.push(plotAreaView);
                    }
                }
            }

            return plotAreaViews;
        }

        protected IPlotAreaView _createPlotAreaView(IPlotAreaDefinition plotAreaDefinition, int index) {
            return plotAreaDefinition._createView(this, index);
        }

        /// <summary>
        /// Looks up the definition from the built-in builder collection, passing the definition,
        /// the options and both the config plugins and the definition's plugin collection.
        /// </summary>
        private IPlotAreaDefinition _createPlotAreaViewBuilder(IPlotAreaOption plotAreaOption, List<IPlotOption> plotOptions) {
            return _BuildInPlotAreaDefinitionBuilderCollection._buildInPlotAreaDefinitionBuilders()._plotAreaDefinition(_definition, plotAreaOption, plotOptions, _getDvConfigOption().plugins, _definition._pluginCollection);
        }

        /// <summary>
        /// Built in this order: default border style, config style, fill reset to none, then
        /// dvStyle, so dvStyle is applied last and the fill set by the general style is cleared
        /// before it.
        /// </summary>
        private IStyle _getStyle() {
            if (_backgroundStyle == null) {

                _backgroundStyle = _StyleUtility._buildStyle(null, null, null, null, null, null, null);

                _StyleUtility._applyStyle(_backgroundStyle, _ViewUtility._defaultBorderStyle());
                _OptionUtility._applyStyleOption(_backgroundStyle, _getDvConfigOption().style);
                _StyleUtility._applyFill(_backgroundStyle, _CssColor._none());
                _OptionUtility._applyStyleOption(_backgroundStyle, _getDvConfigOption().dvStyle);
            }

            return _backgroundStyle;
        }

        #region _IDvView members

        public IDvDefinition _getDvDefinition() {
            return _definition;
        }

        public IReadOnlyList<IPlotAreaView> _getPlotAreaViews() {
            return _plotAreaViews;
        }

        public IHeaderView _getHeaderView() {
            return _headerView;
        }

        public IFooterView _getFooterView() {
            return _footerView;
        }

        /// <summary>
        /// Hands the same data source dictionary to every plot area.
        /// </summary>
        public void _loadDataSources(IDataSourceDictionary dataSources) {
            foreach (var plotAreaView in _plotAreaViews) {
                plotAreaView._loadDataSources(dataSources);
            }
        }

        /// <summary>
        /// Collects matching point views from every plot view, in plot area order and then plot
        /// view order.
        /// </summary>
        public List<IPointView> _query(string condition) {
            var pointViews = new List<IPointView>();
            foreach (var plotAreaView in _plotAreaViews){
                var plotViews_ = plotAreaView._getPlotViews();
                foreach (var plotView in plotViews_){
                    pointViews = pointViews.concat(plotView._query(condition));
                }
            }

            return pointViews;
        }

        #endregion

        #region IWithSelectedStyleOption members

        public ISelectionStyleOption _getSelectedStyleOption() {
            return _definition._dvConfigOption.selectedStyle;
        }

        #endregion

        #region IWithUnselectedStyleOption

        public ISelectionStyleOption _getUnselectedStyleOption() {
            return _definition._dvConfigOption.unselectedStyle;
        }

        #endregion

        #region IView members

        /// <summary>
        /// The background rectangle is inset by half the stroke width so the stroke stays inside
        /// the view; e.g. (0,0,400,300) with stroke 2 becomes (1,1,398,298).
        /// </summary>
        public void _layout(IRender render, IRectangle rectangle, IRenderContext context) {
            _setRectangle(rectangle);

            var style = _getStyle();

            var strokeWidth = style.strokeWidth;
            if (!_ColorUtility._isTransparent(style.fill) || (strokeWidth != null && strokeWidth > 0)) {
                double offset = strokeWidth.Value;
                _backgroundShape = new _RectangleGraphicsShape(rectangle.left + offset / 2, rectangle.top + offset / 2, rectangle.width - offset, rectangle.height - offset, style);
            }

            _layoutContent(render, rectangle, context);
        }

        public IRectangle _getRectangle() {
            return _rectangle;
        }

        /// <summary>
        /// Stores a clone so later changes to the caller's rectangle do not move this view.
        /// </summary>
        public void _setRectangle(IRectangle rectangle) {
            _rectangle = rectangle.clone();
        }

        /// <summary>
        /// Nothing is drawn when the view is hidden or its width or height is not positive;
        /// otherwise drawing runs inside a group carrying _transform.
        /// </summary>
        public void _render(IRender render, IRenderContext context) {
            var viewRect = _getRectangle();
            if (!(viewRect.width > 0 && viewRect.height > 0 && _isVisible())) {
                return;
            }

            render.drawGroup(null, null, _transform, s=> {
                _drawView(s,context);
            });
        }

        /// <summary>
        /// A point outside the rectangle is rejected early only on this view's own z level; on
        /// other levels the children are still searched.
        /// </summary>
        public IHitTestResult ? _hitTest(IPoint point,int currentZLevel, IPrediction<IHitTestResult>? prediction) {
            IHitTestResult? result = null;

            var rect = _getRectangle();
            if (rect == null || (_zLevel == currentZLevel && !rect.contains(point))) {
                return null;
            }

            // Plot areas are tested last to first, then the footer, then the header, and the first
            // hit found is returned.
            foreach (var plotAreaView in _plotAreaViews.concat().reverse()) {
                result = plotAreaView._hitTest(point, currentZLevel, prediction);
                if (result != null) {
                    return result;
                }
            }

            var footerView = _footerView;
            if (footerView != null) {
                result = footerView._hitTest(point, currentZLevel, prediction);
                if (result != null) {
                    return result;
                }
            }

            var headerView = _headerView;
            if (headerView != null) {
                result = headerView._hitTest(point, currentZLevel, prediction);
                if (result != null) {
                    return result;
                }
            }

            // Only on its own z level does the view report itself as the hit, and a given
            // prediction can still reject that result.
            if (_zLevel == currentZLevel) {
                result = new HitTestResult(point, this, this, 0, null);
                if (prediction != null && !prediction.predicate(result)) {
                    return null;
                }

                return result;
            }

            return null;
        }

        public IMatrix _transform {
            get {
                return this._transformValue;
            }
            set {
                this._transformValue = value;
            }
        }

        public bool _visible {
            get {
                return this._visibleValue;
            }
            set {
                this._visibleValue = value;
            }
        }

        public int _zLevel {
            get {
                return this._zLevelValue;
            }
            set {
                this._zLevelValue = value;
            }
        }

        public int _zIndex {
            get {
                return this._zIndexValue;
            }
            set {
                this._zIndexValue = value;
            }
        }

        #endregion

        #region IViewModel members

        /// <summary>
        /// Returns null, as this view has no owner view.
        /// </summary>
        public IView ? _getOwnerView() {
            return null;
        }

        public bool _isVisible() {
            return _visible;
        }

        /// <summary>
        /// Disposes each plot area; header and footer are not disposed here.
        /// </summary>
        public void dispose() {
            foreach (var plotAreaView in _plotAreaViews) {
                plotAreaView.dispose();
            }
        }

        #endregion

        #region IDvModel members

        public ElementType type => 0;

        public IViewModel ? parent => null;

        public IConfigOption option => _getDvConfigOption();

        /// <summary>
        /// Returns the header only when it also implements IHeaderFooterModel, otherwise null;
        /// footer follows the same rule.
        /// </summary>
        public IHeaderFooterModel ? header {
            get {
                if (_headerView != null && _headerView is IHeaderFooterModel) {
                    return _headerView as IHeaderFooterModel;
                }

                return null;
            }
        }

        public IHeaderFooterModel ? footer {
            get {
                if (_footerView != null && _footerView is IHeaderFooterModel) {
                    return _footerView as IHeaderFooterModel;
                }

                return null;
            }
        }

        /// <summary>
        /// Plot area views that do not implement IPlotAreaModel are left out of the list.
        /// </summary>
        public List<IPlotAreaModel> plotAreas => _plotAreaViews.map(a => a is IPlotAreaModel ? a as IPlotAreaModel : null).filter(a=>a != null);

        /// <summary>
        /// Returns this view for exactly these three names and null for any other; subclasses may
        /// override to answer more names.
        /// </summary>
        public virtual IQueryInterface ? queryInterface(string name) {
            if(name == "_IDvModel" || name == "IDvModel" || name == "_BaseDvView")
                return this;

            return null;
        }

        #endregion
    }
}
