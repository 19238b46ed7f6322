/*
 * Builds and drives the root view of a chart from an IDvDefinition: the constructor creates a
 * footer, a header and one or more plot-area views from the definition's config option. `_layout`
 * must run before `_render`, because it stores the view's rectangle and builds the optional
 * background shape that drawing later reads. Layout takes the border and padding off the
 * rectangle, puts the header at the top and the footer at the bottom, and gives what remains to
 * the plot areas through `_PlotAreaLayout`. Rendering, hit testing, data loading, querying,
 * selection and disposal are then passed down to the same child views. Style objects are built
 * lazily and cached.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseDvView<THeaderView, TFooterView> : IDvView, IView, IQueryInterface, IRectangleView, IRectangleLayoutView, IDisposable, IWithSelectedStyleOption, IWithUnselectedStyleOption, IViewWithHitTest, IDvModel, IViewModel, IModel
        where THeaderView : class, IHeaderView, IRectangleViewMetrics
        where TFooterView : class, IFooterView, IRectangleViewMetrics
    {
        /// <summary>
        /// Lazily built by `_getDefaultStyle` and then reused. The same instance is returned on
        /// every call.
        /// </summary>
        private IStyle _defaultStyle;

        /// <summary>
        /// Source of the config option, the plot options and the plugin collection used to build
        /// every child view.
        /// </summary>
        protected readonly IDvDefinition _definition;

        protected readonly THeaderView _headerView;
        protected readonly TFooterView _footerView;
        /// <summary>
        /// Filled once in the constructor. Its order sets the index each view receives, the render
        /// order, and the reversed hit-test order.
        /// </summary>
        protected readonly List<IPlotAreaView> _plotAreaViews;

        private IMatrix _transformValue;
        private bool _visibleValue;
        private int _zLevelValue;
        private int _zIndexValue;
        /// <summary>
        /// Starts as `_Rectangle.ReadOnlyRect`. It is replaced by a copy of the rectangle passed to
        /// `_layout`.
        /// </summary>
        private IRectangle _rectangle;
        /// <summary>
        /// Built on first call to `_getBorderStyle` from the config options and then cached.
        /// </summary>
        private IStyle _borderStyle;

        /// <summary>
        /// Called from the base constructor, so a subclass override runs before the subclass's own
        /// constructor body.
        /// </summary>
        protected abstract THeaderView _createHeaderView(IConfigOption option);
        protected abstract TFooterView _createFooterView(IConfigOption option);

        public _BaseDvView(IDvDefinition dvDefinition)
        {
            this._transform = null;
            this._definition = dvDefinition;
            this._rectangle = _Rectangle.ReadOnlyRect;

            var option = this._getDvConfigOption();

            this._zLevel = 0;
            this._visible = true;

            // The footer is created before the header. Plot areas come from `option.plotAreas`
            // when given, otherwise from the definition's plot options.
            this._footerView = this._createFooterView(option);
            this._headerView = this._createHeaderView(option);
            this._plotAreaViews = this._createPlotAreaViews(option.plotAreas, _definition._plotOptions);

            _zIndex = 0;
        }

        /// <summary>
        /// Defaults are black stroke, white fill, zero stroke width, no font family, 12pt font size
        /// and black text. Options applied later in `_applyStyle` override them.
        /// </summary>
        public IStyle _getDefaultStyle()
        {
            if (_defaultStyle == null)
            {
                _defaultStyle = _StyleUtility._buildStyle();
                _defaultStyle.stroke = new _CssColor(_HexColor.Black);
                _defaultStyle.fill = new _CssColor(_HexColor.White);
                _defaultStyle.strokeWidth = 0;
                _defaultStyle.fontFamily = null;
                _defaultStyle.fontSize = new _FontSize(new _ValueUnit(12, _CssLengthUnitType.Pt));
                _defaultStyle.textFill = new _CssColor(_HexColor.Black);
            }

            return _defaultStyle;
        }

        /// <summary>
        /// Data layout is delegated to each plot area in list order. This view keeps no layout data
        /// of its own.
        /// </summary>
        public void _layoutData()
        {
            foreach (var plotAreaView in this._plotAreaViews)
            {
                plotAreaView._layoutData();
            }
        }

        protected IConfigOption _getDvConfigOption()
        {
            return this._definition._dvConfigOption;
        }

        protected IPaddingOption? _getPaddings()
        {
            return _getDvConfigOption().padding;
        }

        /// <summary>
        /// The rectangle is first reduced by the border stroke width and padding, and the inner
        /// rectangle is handed to the header/footer/plot-area layout.
        /// </summary>
        protected void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var inner = this._calculateInnerRectangle(rectangle);
            this._layoutInnerContent(render, inner, context);
        }

        /// <summary>
        /// The background is drawn only when this view's z-level equals the context's current
        /// z-level. Child content is rendered regardless, for the inner rectangle recomputed from
        /// the stored rectangle.
        /// </summary>
        protected void _drawView(IRender render, IRenderContext context)
        {
            if (this._backgroundShape != null)
            {
                var shape = this._backgroundShape;
                render.beginTransform();
                if (this._zLevel == context._currentZLevel)
                {
                    _StyleUtility._applyStyle(render, shape._getStyle());
                    shape._draw(render);
                }
                render.restoreTransform();
            }

            this._renderInnerContent(render, this._calculateInnerRectangle(this._getRectangle()), context);
        }

        /// <summary>
        /// Set by `_layout` only when the border style has a visible fill or a positive stroke
        /// width. While null, `_drawView` skips the background.
        /// </summary>
        private IRectangleGraphicsShape _backgroundShape;

        /// <summary>
        /// Splits the inner rectangle into header, footer and plot-area regions, in that order.
        /// Each step takes space from `rect`, which holds what is still free.
        /// </summary>
        protected void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            render.beginTransform();

            this._applyStyle(render);

            // Negative sizes are clamped to zero so later measurements and subtractions start from
            // a non-negative box. The width case first copies the rectangle so the caller's
            // instance keeps its value.
            if (rectangle.width < 0)
            {
                rectangle = rectangle.clone();
                rectangle.width = 0;
            }

            if (rectangle.height < 0)
            {
                rectangle.height = 0;
            }

            // `rect` is the free region. Header height is taken from its top and footer height
            // from its bottom.
            var rect = rectangle.clone();
            var header = this._headerView;
            if (header != null)
            {
                // The header is measured against the full inner size and centred horizontally.
                // Example: rect left 0, width 400, measured width 100 gives left (400 - 100) / 2 =
                // 150. The free region's top then moves down by the header height.
                var result = header._measure(render, DrawingFactory.buildSize(rectangle.width, rectangle.height));
                var layoutRect = DrawingFactory.buildRectangle(rect.left + (rect.width - result._size.width) / 2, rect.top, result._size.width, result._size.height);
                header._layout(render, layoutRect, context);
                rect.top += layoutRect.height;
                rect.height -= layoutRect.height;
            }

            var footer = this._footerView;
            if (footer != null)
            {
                // Footer width defaults to the full free width. A content type with value auto
                // uses the measured width, number uses the value as is, and ratio scales the free
                // width; for example, ratio 0.5 of 400 gives 200.
                var rectFooter = rect.clone();
                double width = rectFooter.width;

                var width1 = this._getDvConfigOption().footer.width;

                var result1 = footer._measure(render, DrawingFactory.buildSize(rectangle.width, rectangle.height));

                if (width1 != null)
                {
                    if (width1.type == _HeaderFooterWidthOptionType.content)
                    {
                        if (width1.value._equalWithEnum<HeaderFooterWidthOptionType>(HeaderFooterWidthOptionType.auto))
                            width = result1._size.width;
                    }
                    else if (width1.type == _HeaderFooterWidthOptionType.number)
                    {
                        width = width1.value;
                    }
                    else if (width1.type == _HeaderFooterWidthOptionType.ratio)
                    {
                        width = width1.value * rectFooter.width;
                    }
                }

                // The footer is only ever narrowed, never widened, and a narrowed footer is
                // centred. Example: width 200 in 400 moves left by 100.
                if (width < rectFooter.width)
                {
                    rectFooter.left += (rectFooter.width - width) / 2;
                    rectFooter.width = width;
                }

                var height1 = this._getDvConfigOption().footer.height;
                var maxHeight = this._getDvConfigOption().footer.maxHeight;

                // `maxHeight` takes precedence over `height`. It caps the measured height, using a
                // ratio of the full inner height (e.g. 0.1 of 500 = 50) or a number. When the type
                // is neither, the cap is 30, so a measured height of 70 becomes 30.
                if (maxHeight != null)
                {
                    var maxHeightValue = 30.0;
                    if (maxHeight.type == _HeaderFooterWidthOptionType.ratio)
                    {
                        maxHeightValue = maxHeight.value * rectangle.height;
                    }
                    else if (maxHeight.type == _HeaderFooterWidthOptionType.number)
                    {
                        maxHeightValue = maxHeight.value;
                    }

                    if (result1._size.height > maxHeightValue)
                    {
                        result1._size.height = maxHeightValue;
                    }
                }
                else if (height1 != null)
                {
                    // Without `maxHeight`, a `height` option replaces the measured height
                    // outright, so it can make the footer taller as well as shorter.
                    if (height1.type == _HeaderFooterWidthOptionType.ratio)
                    {
                        result1._size.height = height1.value * rectangle.height;
                    }
                    else if (height1.type == _HeaderFooterWidthOptionType.number)
                    {
                        result1._size.height = height1.value;
                    }
                }

                // The footer can never take more than the height left after the header, so the
                // plot-area region is not made negative by the footer.
                if (result1._size.height > rect.height)
                {
                    result1._size.height = rect.height;
                }

                // The footer sits at the bottom of the free region. Only the free height shrinks
                // afterwards; its top stays below the header.
                footer._layout(render,
                    DrawingFactory.buildRectangle(rectFooter.left, rect.bottom - result1._size.height, rectFooter.width, result1._size.height),
                    context);
                rect.height -= result1._size.height;
            }

            // `_analyse` assigns each plot-area view its rectangle inside the remaining region.
            // The loop then reads each assignment back through `_getRectangle` to lay the view
            // out.
            var layout = new _PlotAreaLayout(this._getDvConfigOption().plotAreaLayout);
            layout._analyse(this._plotAreaViews, rect);
            foreach (var plotAreaView in this._plotAreaViews)
            {
                plotAreaView._layout(render, plotAreaView._getRectangle(), context);
            }

            render.restoreTransform();
        }

        /// <summary>
        /// Renders in the order header, footer, plot areas, so later plot areas paint over earlier
        /// content. Children use the rectangles stored during layout.
        /// </summary>
        protected void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            render.beginTransform();
            _applyStyle(render);

            var header = _headerView;
            if (header != null)
            {
                header._render(render, context);
            }

            var footer = _footerView;
            if (footer != null)
            {
                footer._render(render, context);
            }

            foreach (var plotAreaView in this._plotAreaViews)
            {
                plotAreaView._render(render, context);
            }

            render.restoreTransform();
        }

        /// <summary>
        /// Styles are layered: the cached default style first, then the config `style`, then
        /// `textStyle`, so options override defaults on the render.
        /// </summary>
        protected void _applyStyle(IRender render)
        {
            var defaultStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(this._getDefaultStyle())!;

            _StyleUtility._applyAllStyle(render, defaultStyle);
            _OptionUtility._applyStyleOption(render, this._getDvConfigOption().style);
            _OptionUtility._applyTextStyleOption(render, this._getDvConfigOption().textStyle);
        }

        /// <summary>
        /// Takes the border stroke width off each side, then the padding. Missing padding sides
        /// count as 0. Example: padding left 10 and right 20 move left by 10 and reduce width by
        /// 30.
        /// </summary>
        protected IRectangle _calculateInnerRectangle(IRectangle rectangle)// css盒子模型
        {
            var ret = rectangle.clone();
            var strokeWidth = this._getBorderStyle().strokeWidth;
            if (strokeWidth is not null && strokeWidth > 0)
            {
                ret.inflate(-(double)strokeWidth!, -(double)strokeWidth!);
            }

            var paddings = _getPaddings();
            if (paddings != null)
            {
                double paddingLeft = paddings.left != null ? paddings.left.value : 0;
                double paddingTop = paddings.top != null ? paddings.top.value : 0;
                double paddingRight = paddings.right != null ? paddings.right.value : 0;
                double paddingBottom = paddings.bottom != null ? paddings.bottom.value : 0;

                ret = DrawingFactory.buildRectangle(ret.left + paddingLeft, ret.top + paddingTop, ret.width - paddingLeft - paddingRight, ret.height - paddingTop - paddingBottom);
            }

            return ret;
        }

        /// <summary>
        /// With explicit plot-area options, each non-null option gets a view over all plots.
        /// Otherwise one plot area is made per plot, at row i and column 0. The index passed is
        /// `ret.Count`, so indexes stay contiguous when null options or null views are skipped.
        /// </summary>
        private List<IPlotAreaView> _createPlotAreaViews(
            List<IPlotAreaOption>? options,
            List<IPlotOption> plots)
        {
            var ret = new List<IPlotAreaView>();
            if (options != null && options.Count > 0)
            {
                foreach (var item in options)
                {
                    if (item != null)
                    {
                        var plotAreaView = this._createPlotAreaView(this._createPlotAreaDefinition(item, plots), ret.Count);
                        if (plotAreaView != null)
                        {
                            ret.push(plotAreaView);
                        }
                    }
                }
            }
            else
            {
                var index = 0;
                for (var i = 0; i < plots.Count; i++)
                {
                    var plotAreaOption = new _PlotAreaOption();
                    plotAreaOption.row = i;
                    plotAreaOption.column = index;
                    var plotAreaView = this._createPlotAreaView(
                        this._createPlotAreaDefinition(plotAreaOption, new List<IPlotOption>() {plots.get(i)}),
                        ret.Count);
                    if (plotAreaView != null)
                    {
                        ret.push(plotAreaView);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// The definition builds the view and receives this view as its owner along with the index.
        /// </summary>
        protected IPlotAreaView? _createPlotAreaView(IPlotAreaDefinition plotAreaDefinition, int index)
        {
            return plotAreaDefinition._createView(this, index);
        }

        /// <summary>
        /// The built-in builder collection resolves the definition, with access to the plugin
        /// options and the definition's plugin collection.
        /// </summary>
        private IPlotAreaDefinition _createPlotAreaDefinition(
            IPlotAreaOption option,
            List<IPlotOption> plots)
        {
            return _BuildInPlotAreaDefinitionBuilderCollection._buildInPlotAreaDefinitionBuilders()._plotAreaDefinition(
                this._definition,
                option,
                plots,
                this._getDvConfigOption().plugins,
                this._definition._pluginCollection);
        }

        /// <summary>
        /// Layers, in order: no fill, the default border style, the config `style`, then `dvStyle`.
        /// Later layers override earlier ones, and the result is cached.
        /// </summary>
        private IStyle _getBorderStyle()
        {
            if (this._borderStyle == null)
            {
                this._borderStyle = _StyleUtility._buildStyle();
                _StyleUtility._applyFill(this._borderStyle, _CssColor._none());
                _StyleUtility._applyStyle(this._borderStyle, _ViewUtility._defaultBorderStyle());
                _OptionUtility._applyStyleOption(this._borderStyle, this._getDvConfigOption().style);
                _OptionUtility._applyStyleOption(this._borderStyle, this._getDvConfigOption().dvStyle);
            }

            return this._borderStyle;
        }

        public IDvDefinition _getDefinition()
        {
            return _definition;
        }

        public void _traversePlotAreaView<TContext>(ITraverseCallbackWithContext<IPlotAreaView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext<IPlotAreaView, IPlotAreaView, TContext>(callback, _plotAreaViews, context);
        }

        /// <summary>
        /// Flattens plot areas into their layout views and then into their plot views. `_cancel` is
        /// checked before each callback; the `return` leaves only the current plot area's delegate.
        /// </summary>
        public void _traversePlotView<TContext>(ITraverseCallbackWithContext<IPlotView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            _traversePlotAreaView<TContext>(delegate (IPlotAreaView plotAreaView, TContext plotAreaContext)
            {
                foreach (var layoutView in plotAreaView._getLayoutViews())
                {
                    foreach (var plotView in layoutView._findAllPlotViews())
                    {
                        if (plotAreaContext != null && plotAreaContext._cancel)
                        {
                            return;
                        }

                        callback(plotView, plotAreaContext);
                    }
                }
            }, context);
        }

        /// <summary>
        /// Every point in every plot is marked selected only if it appears in `points`, so an empty
        /// list deselects all. `additionalKind` is written to every point, selected or not. Legend
        /// selection state is refreshed per plot area afterwards.
        /// </summary>
        public void _select(List<IPointModel> points, string additionalKind = null)
        {
            foreach (var plotArea in this.plotAreas)
            {
                foreach (var plotsPane in plotArea.plotsPanes)
                {
                    foreach (var plot in plotsPane.plots)
                    {
                        foreach (var point in plot.points)
                        {
                            point.selected = points.indexOf(point) < 0 ? false : true;
                            point.additionalKind = additionalKind;
                        }
                    }
                }
            }

            foreach (var plotArea in this.plotAreas)
            {
                _LegendUtility._updateLegendItemSelectedState(plotArea);
            }
        }

        /// <summary>
        /// Created on first request by `_widgetLayer` and reused after that.
        /// </summary>
        private _WidgetLayer _overlayLayer;

        public _WidgetLayer _widgetLayer()
        {
            if (_overlayLayer == null)
            {
                _overlayLayer = new _WidgetLayer();
            }
            return _overlayLayer;
        }

        public IDvDefinition _getDvDefinition()
        {
            return this._definition;
        }

        public IReadOnlyList<IPlotAreaView> _getPlotAreaViews()
        {
            return this._plotAreaViews;
        }

        #region IDvView

        public IHeaderView? _getHeaderView()
        {
            return this._headerView;
        }

        public IFooterView? _getFooterView()
        {
            return this._footerView;
        }

        /// <summary>
        /// Each plot area loads from the same dictionary. This view holds no data itself.
        /// </summary>
        public void _loadDataSources(IDataSourceDictionary dataSources)
        {
            foreach (var plotAreaView in this._plotAreaViews)
            {
                plotAreaView._loadDataSources(dataSources);
            }
        }

        #endregion

        #region IViewWithQuery

        /// <summary>
        /// Results are concatenated plot view by plot view, in plot-area order. With no plot areas
        /// the list is empty.
        /// </summary>
        public List<IPointView> _query(string condition)
        {
            var points = new List<IPointView>();
            foreach (var plotAreaView in this._plotAreaViews)
            {
                foreach (var plotView in plotAreaView._getPlotViews())
                {
                    points = points.concat(plotView._query(condition));
                }
            }

            return points;
        }

        #endregion

        #region IWithShapeStyleOption

        public ISelectionStyleOption? _getSelectedStyleOption()
        {
            return this._definition._dvConfigOption.selectedStyle;
        }

        public ISelectionStyleOption? _getUnselectedStyleOption()
        {
            return this._definition._dvConfigOption.unselectedStyle;
        }

        #endregion

        #region IRectangleGraphicsView

        /// <summary>
        /// Stores a copy of the rectangle first, because `_drawView` and `_render` read it later.
        /// The background is inset by half the stroke width so the stroke fits inside. Example:
        /// rect 0,0,200,100 with stroke 4 gives a shape at 2,2 sized 196x96.
        /// </summary>
        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._setRectangle(rectangle);
            var style = this._getBorderStyle();
            if (!_ColorUtility._isTransparent(style.fill) || style.strokeWidth > 0)
            {
                var strokeWidth = (double)style.strokeWidth!;
                this._backgroundShape = new _RectangleGraphicsShape(rectangle.left + strokeWidth / 2, rectangle.top + strokeWidth / 2,
                    rectangle.width - strokeWidth, rectangle.height - strokeWidth,
                    style, null, null);
            }
            this._layoutContent(render, rectangle, context);
        }

        #endregion

        #region IRectangleView

        public IRectangle? _getRectangle()
        {
            return _rectangle;
        }

        #endregion

        #region IRectangleView
        public void _setRectangle(IRectangle rectangle)
        {
            this._rectangle = rectangle.clone();
        }
        #endregion

        #region IRectangleViewRender

        /// <summary>
        /// Nothing is drawn for a zero or negative size or when not visible. Otherwise drawing
        /// happens inside a group carrying `_transform`.
        /// </summary>
        public void _render(IRender render, IRenderContext context)
        {
            var rect = this._getRectangle()!;
            if (rect.width <= 0)
                return;
            if (rect.height <= 0)
                return;
            if (!this._isVisible())
                return;

            render.drawGroup(null, null, this._transform, r0 =>
            {
                this._drawView(r0, context);
            });
        }

        #endregion

        #region IViewWithHitTest

        /// <summary>
        /// A missing rectangle returns null. At the matching z-level a point outside the rectangle
        /// returns null. At other z-levels, children are still tested.
        /// </summary>
        public IHitTestResult? _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult>? prediction)
        {
            IHitTestResult? hitTestResult = null;

            var rect = this._getRectangle();
            if (rect == null || (this._zLevel == currentZLevel && !rect.contains(point)))
            {
                return null;
            }

            // Plot areas are tried last to first, so one rendered later wins over an earlier one.
            // Then the footer is tried, then the header.
            var views = this._plotAreaViews.concat().reverse();
            foreach (var view in views)
            {
                hitTestResult = view._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                    return hitTestResult;
            }

            var footerView = this._footerView;
            if (footerView != null)
            {
                hitTestResult = footerView._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                {
                    return hitTestResult;
                }
            }
            var headerView = this._headerView;
            if (headerView != null)
            {
                hitTestResult = headerView._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                {
                    return hitTestResult;
                }
            }

            // The view reports itself only at its own z-level, and only if no prediction was given
            // or the prediction accepts the result.
            if (_zLevel == currentZLevel)
            {
                hitTestResult = new HitTestResult(point, this, this, ElementType.Dv, null);
                if ((prediction == null) || prediction.predicate(hitTestResult))
                {
                    return hitTestResult;
                }
            }

            return null;
        }

        #endregion

        #region IDvView

        /// <summary>
        /// Plain stored state. The constructor sets no transform, visible, and z-level and z-index
        /// 0.
        /// </summary>
        public IMatrix? _transform { get => this._transformValue; set => this._transformValue = value; }

        public bool _visible { get => this._visibleValue; set => this._visibleValue = value; }

        public int _zLevel { get => this._zLevelValue; set => this._zLevelValue = value; }

        public int _zIndex { get => this._zIndexValue; set => this._zIndexValue = value; }


        public IView? _getOwnerView()
        {
            return null;
        }

        public bool _isVisible()
        {
            return this._visible;
        }

        #endregion

        #region IView

        /// <summary>
        /// Only the plot-area views are disposed here.
        /// </summary>
        public void dispose()
        {
            foreach (var plotAreaView in this._plotAreaViews)
            {
                plotAreaView.dispose();
            }
        }

        #endregion
        #region IModel

        public ElementType type => ElementType.Dv;

        #endregion

        #region IViewModel

        public IViewModel? parent => null;

        #endregion

        #region IDvModel

        public IConfigOption option => this._getDvConfigOption();

        /// <summary>
        /// A header or footer view that does not implement IHeaderFooterModel is exposed as null.
        /// </summary>
        public IHeaderFooterModel? header => this._headerView is IHeaderFooterModel ? this._headerView as IHeaderFooterModel : null;

        public IHeaderFooterModel? footer { get => this._footerView is IHeaderFooterModel ? this._footerView as IHeaderFooterModel : null; }

        /// <summary>
        /// Built anew on every access, keeping only plot-area views that implement IPlotAreaModel,
        /// in view order. `_select` iterates this list.
        /// </summary>
        public List<IPlotAreaModel> plotAreas => this._plotAreaViews.map(a => a is IPlotAreaModel?a as IPlotAreaModel:null).filter(a => a != null);

        #endregion

        /// <summary>
        /// Returns this object for the four listed interface names and null for any other name. It
        /// is virtual so subclasses can answer more names.
        /// </summary>
        public virtual IQueryInterface queryInterface(string name)
        {
            if (name == GrapeCity.DataVisualization.Chart.Constants.IDvModel
                || name == GrapeCity.DataVisualization.Chart.Constants.IWithSelectedStyleOption
                || name == GrapeCity.DataVisualization.Chart.Constants.IWithUnselectedStyleOption
                || name == GrapeCity.DataVisualization.Chart.Constants.IViewWithHitTest)
            {
                return this;
            }

            return null;
        }
    }
}
