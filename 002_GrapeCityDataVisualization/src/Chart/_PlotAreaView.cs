/*
 * Lays out, renders and hit-tests one plot area of a chart, together with its child layout views
 * and an optional back and front legend layer. The expected order of calls is `_loadDataSources`,
 * then `_layout`, then rendering. `_loadDataSources` feeds data to the children, generates
 * overlays and builds the legend layers. `_layout` runs `_layoutData` while the dirty flag is set,
 * then splits the padded rectangle among the legend layers and children. Rendering draws the back
 * legend, then the children, then the front legend. Hit testing walks the same layers in the
 * opposite order, so whatever is drawn on top is found first.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _PlotAreaView : _BaseLayoutListView<IDvView, IPlotAreaDefinition>,
        ILayoutListView,
        IPlotAreaView,
        IView,
        IQueryInterface,
        IModelView,
        IViewWithHitTest,
        IViewModel,
        IModel,
        IRectangleView,
        IRectangleLayoutView,
        IIdentityView,
        IDisposable,
        IViewWithHasSelection,
        IQueryShowTrackerModel,
        IPlotAreaModel,
        IShapeModel,
        IQueryShowTooltipModel
    {
        /// <summary>
        /// Position of this plot area among its siblings; the only input to the identity hash.
        /// </summary>
        private readonly int _index; 
        /// <summary>
        /// Identity string, created lazily on the first `_id` call and then reused.
        /// </summary>
        private string _identityContent;
        private bool _dataDirty;
        private IColorIterator _colorIteratorField;
        /// <summary>
        /// Holds the result of `_hasSelectionDeep` only while `_renderInnerContent` runs, and is
        /// null at all other times.
        /// </summary>
        private Nullable<bool> _cachedHasSelection;
        /// <summary>
        /// Legend layers stay null until `_initLegendLayerViews` builds them, and only if the
        /// plugins supply a builder for them.
        /// </summary>
        private ILegendLayerView _backLegendLayerView;
        private ILegendLayerView _frontLegendLayerView;

        public bool _isDataDirty
        {
            get { return _dataDirty; }
            set { _dataDirty = value; }
        }

        /// <summary>
        /// The dirty flag starts true, so the first `_layout` call computes data layout before any
        /// geometry is laid out.
        /// </summary>
        public _PlotAreaView(IDvView ownerView, IPlotAreaDefinition definition, int index) :
            base(ownerView, definition)
        {
            this._index = index;
            this._colorIterator = new _ColorIterator(definition._getPaletteColorProvider());
            this._isDataDirty = true;
        }

        /// <summary>
        /// The identity depends on the index alone, so two plot areas with the same index under the
        /// same owner produce the same id.
        /// </summary>
        protected string _createIdentityContent()
        {
            return _Utility._hashCode(
                "" + _Utility._integerToString(this._index)
            );
        }

        protected override IPaddingOption _paddings()
        {
            return this._definition._plotAreaOption.padding;
        }

        protected override string _getClassName()
        {
            return "mcd-plot-area-view";
        }

        /// <summary>
        /// `_layoutData` runs before the base layout whenever the dirty flag is set, so child
        /// geometry is laid out against fresh data.
        /// </summary>
        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (this._isDataDirty)
            {
                this._layoutData();
            }
            base._layout(render, rectangle, context);
        }

        /// <summary>
        /// Sets rectangles on the shared context that are valid only during this call. It clears
        /// both before returning, so children can read them only while they are being laid out.
        /// </summary>
        protected override void _layoutInnerContent(IRender render, IRectangle excludedPaddingsRectangle, IRenderContext context)
        {
            render.beginTransform();
            {
                context._innerPlotAreaRect = null;


                // The rectangle is cloned so that clamping it to zero size does not change the
                // caller's rectangle.
                excludedPaddingsRectangle = excludedPaddingsRectangle.clone();
                this._applyStyle(render);
                if (excludedPaddingsRectangle.width < 0)
                {
                    excludedPaddingsRectangle.width = 0;
                }
                if (excludedPaddingsRectangle.height < 0)
                {
                    excludedPaddingsRectangle.height = 0;
                }





                // Margin values are fractions of the padded size. For example, with width 400,
                // left 0.1 and right 0.05, the width becomes 400 - (40 + 20) = 340 and the left
                // edge moves right by 40.
                var plotsMargin = this._definition._plotAreaOption.plotsMargin;
                context._plotsMarginRectangle = null;
                if (plotsMargin != null)
                {
                    var marginRectangle = excludedPaddingsRectangle.clone();
                    var width = marginRectangle.width;
                    var height = marginRectangle.height;
                    marginRectangle.width -= plotsMargin.left * width + plotsMargin.right * width;
                    marginRectangle.height -= plotsMargin.top * height + plotsMargin.bottom * height;

                    marginRectangle.left += plotsMargin.left * width;
                    marginRectangle.top += plotsMargin.top * height;

                    context._plotsMarginRectangle = marginRectangle;
                }



                // Each legend layer lays out against the same padded rectangle and returns the
                // space it leaves free. When a layer is absent, the whole rectangle counts as
                // free.
                IRectangle backLegendLayerRect = excludedPaddingsRectangle;
                if (this._backLegendLayerView != null)
                {
                    backLegendLayerRect = this._backLegendLayerView._layout(render, excludedPaddingsRectangle, context);
                }

                IRectangle frontLegendLayerRect = excludedPaddingsRectangle;
                if (this._frontLegendLayerView != null)
                {
                    frontLegendLayerRect = this._frontLegendLayerView._layout(render, excludedPaddingsRectangle, context);
                }

                // Only the area left free by both layers is kept. For example, if the back layer
                // leaves x 0–300 and the front layer leaves x 50–400, the children get x 50–300.
                var innerPlotAreaIntersectRect = _RectangleUtility._intersectionOfRectangle(
                    backLegendLayerRect,
                    frontLegendLayerRect
                );
                if (innerPlotAreaIntersectRect.width < 0)
                {
                    innerPlotAreaIntersectRect.width = 0;
                }
                if (innerPlotAreaIntersectRect.height < 0)
                {
                    innerPlotAreaIntersectRect.height = 0;
                }

                // A clone is published on the context, so changes made through the context do not
                // reach the rectangle that is handed to the children.
                context._innerPlotAreaRect = innerPlotAreaIntersectRect.clone();
                var plugins = this._definition._plotAreaOption.plugins;
                var pluginCollection = this._definition._pluginCollection;
                // The plugin layouting step, if the plugins provide one, receives its own copy of
                // the inner rectangle along with this view.
                var innerPlotAreaLayouting = _BuildInInnerPlotAreaLayoutingBuilderCollection._buildInPlotAreaDefinitionBuilders()._buildLayouting(plugins, pluginCollection);
                if (innerPlotAreaLayouting != null)
                {
                    innerPlotAreaLayouting.layouting(innerPlotAreaIntersectRect.clone(), this);
                }

                // Every child view is laid out in the same inner rectangle.
                foreach (var plotAreaView in this._getLayoutViews())
                {
                    plotAreaView._layout(render, innerPlotAreaIntersectRect, context);
                }
                context._innerPlotAreaRect = null;
                context._plotsMarginRectangle = null;
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Clips child drawing to the view rectangle. The clip is shrunk by the stroke width on
        /// every side when the area has a visible fill or a positive stroke, so children do not
        /// paint over the border.
        /// </summary>
        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            var rectangle = this._getRectangle();
            var strokeWidth = this._getStyle().strokeWidth;
            if (!_ColorUtility._isTransparent(this._getStyle().fill) || !(strokeWidth == null || strokeWidth <= 0))
            {
                rectangle = _RectangleUtility._inflateRectangle(
                    rectangle,
                    -this._getStyle().strokeWidth.Value,
                    -this._getStyle().strokeWidth.Value
                );
            }

            var clippingRegion = _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(
                rectangle.left,
                rectangle.top,
                rectangle.width,
                rectangle.height
            );
            // When this view is not on the z level being drawn, its content is rendered directly,
            // without the clipping group.
            if (this._zLevel != context._currentZLevel)
            {
                this._renderInnerContent(render, this._innerRectangle, context);
                return;
            }
            render.drawGroup(
                null,
                clippingRegion,
                null,
                render2 =>
                {
                    this._renderInnerContent(render2, this._innerRectangle, context);
                });
        }

        /// <summary>
        /// The order of drawing is the stacking order: back legend, then the children, then the
        /// front legend on top.
        /// </summary>
        protected override void _renderInnerContent(IRender render, IRectangle excludedPaddingRectangle, IRenderContext context)
        {
            this._prepareToRender();
            this._applyStyle(render);
            render.beginTransform();
            {
                // Cached for the length of this render, so `_hasSelection` calls made while
                // drawing reuse this one scan instead of walking the children again.
                this._cachedHasSelection = this._hasSelectionDeep();

                if (this._backLegendLayerView != null)
                {
                    this._backLegendLayerView._render(render, context);
                }

                foreach (var plotAreaView in this._getLayoutViews())
                {
                    plotAreaView._render(render, context);
                }

                if (this._frontLegendLayerView != null)
                {
                    this._frontLegendLayerView._render(render, context);
                }
            }
            render.restoreTransform();
            // Resetting the cache to null makes later `_hasSelection` calls compute the value
            // fresh.
            this._cachedHasSelection = null;
        }

        /// <summary>
        /// Clears the overlap state of every overlap-capable label in every plot view before
        /// drawing. Each plot view is cast to `IWithLabelViewTraversal` during the walk.
        /// </summary>
        private void _prepareToRender()
        {

            foreach (var plotAreaChildView in this._getLayoutViews())
            {
                plotAreaChildView._traversePlotView<ITraverseContext>((plotView, context) =>
                {
                    ((IWithLabelViewTraversal)plotView)._traverseLabelView<ITraverseContext>((labelView, ctx) =>
                    {
                        if (labelView is IOverlapLabelView)
                        {
                            ((IOverlapLabelView)labelView)._setOverlap(null);
                        }
                    }, null);
                }, null);
            }
        }
        /// <summary>
        /// Returns true as soon as any child layout view reports a selection, and false when there
        /// are no children.
        /// </summary>
        private bool _hasSelectionDeep()
        {
            foreach (var plotAreaChildView in this._getLayoutViews())
            {
                if (plotAreaChildView._hasSelection())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pushes the plot area's shape style and text style onto the render state.
        /// </summary>
        protected void _applyStyle(IRender render)
        {
            _OptionUtility._applyStyleOption(render, this._definition._plotAreaOption.style);
            _OptionUtility._applyTextStyleOption(render, this._definition._plotAreaOption.textStyle);
        }

        private void _generatePlotViewsOverlays()
        {
            foreach (var plotView in this._getPlotViews())
            {
                plotView._generateOverlays();
            }
        }

        /// <summary>
        /// Builds the legend definition from the plot area's plugins. A single set of legend views
        /// is created and handed to whichever of the two layer builders exist.
        /// </summary>
        private void _initLegendLayerViews()
        {
            var plugins = this._definition._plotAreaOption.plugins;
            var pluginCollection = this._definition._pluginCollection;

            var legendLayerDefinition = _BuildInLegendLayerDefinitionBuilderCollection._buildInLegendLayerDefinitionBuilders()._legendLayerDefinition(plugins, pluginCollection);

            var legendViews = new _LegendViewsBuilder(legendLayerDefinition._getLegendViewBuilder())._buildLegendViews(this);

            if (legendLayerDefinition._backLegendLayerViewBuilder != null)
            {
                this._backLegendLayerView = legendLayerDefinition._backLegendLayerViewBuilder._buildLegendLayerView(this, legendViews);
            }

            if (legendLayerDefinition._frontLegendLayerViewBuilder != null)
            {
                this._frontLegendLayerView = legendLayerDefinition._frontLegendLayerViewBuilder._buildLegendLayerView(this, legendViews);
            }

        }

        /// <summary>
        /// Built once and cached. Each later step overrides the earlier ones: default border, no
        /// fill, the global config style, the plot area style, then `plotAreaStyle`. Option changes
        /// made after the first call are not picked up.
        /// </summary>
        protected override IStyle _getStyle()
        {
            if (this._style == null)
            {
                this._style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _StyleUtility._applyStyle(this._style, _ViewUtility._defaultBorderStyle());
                _StyleUtility._applyFill(this._style, _CssColor._none());
                _OptionUtility._applyStyleOption(this._style, this._definition._getDvConfigOption().style);
                _OptionUtility._applyStyleOption(this._style, this._definition._plotAreaOption.style);
                _OptionUtility._applyStyleOption(this._style, this._definition._plotAreaOption.plotAreaStyle);
            }
            return this._style;
        }

        /// <summary>
        /// The setter is private; the iterator is assigned only in the constructor, from the
        /// definition's palette color provider.
        /// </summary>
        public IColorIterator _colorIterator
        {
            get { return this._colorIteratorField; }
            private set
            {
                this._colorIteratorField = value;
            }
        }

        public IPlotAreaDefinition _getDefinition()
        {
            return this._definition;
        }

        public IDvView _getDvView()
        {
            return this._owner;
        }

        /// <summary>
        /// Flattens the plot views of every child layout view into one new list, keeping child
        /// order.
        /// </summary>
        public List<IPlotView> _getPlotViews()
        {
            var result = new List<IPlotView>();
            foreach (var plotAreaLayoutView in this._getLayoutViews())
            {
                result.push(plotAreaLayoutView._findAllPlotViews().toArray());
            }
            return result;
        }

        /// <summary>
        /// Back layer legends come first, then front layer legends. The list is empty when neither
        /// layer exists.
        /// </summary>
        public List<ILegendView> _getLegendViews()
        {
            var result = new List<ILegendView>();
            if (this._backLegendLayerView != null)
            {
                result.push(this._backLegendLayerView._getLegendViews().toArray());
            }
            if (this._frontLegendLayerView != null)
            {
                result.push(this._frontLegendLayerView._getLegendViews().toArray());
            }

            return result;
        }

        /// <summary>
        /// The order of steps matters. Children that accept data sources load them first, so
        /// overlays and legends are built from the loaded data.
        /// </summary>
        public void _loadDataSources(IDataSourceDictionary dataSources)
        {
            foreach (var item in this._getLayoutViews())
            {
                if (item is ILoadDataSource loadDataSourceItem)
                {
                    loadDataSourceItem._loadDataSources(dataSources);
                }
            }

            this._generatePlotViewsOverlays();
            this._initLegendLayerViews();
        }

        /// <summary>
        /// After the children lay out their data, every legend is refreshed so it reflects the new
        /// data layout.
        /// </summary>
        public override void _layoutData()
        {
            foreach (var plotAreaLayoutView in this._getLayoutViews())
            {
                plotAreaLayoutView._layoutData();
            }

            this._refreshLegends();
        }

        private void _refreshLegends()
        {
            this._getLegendViews().forEach(legendView => legendView._refresh());
        }

        public override IPlotAreaView _getPlotAreaView()
        {
            return this;
        }

        #region ILayoutListView

        /// <summary>
        /// Computed on the first call and then returned from the cache.
        /// </summary>
        public override string _id()
        {
            if (this._identityContent == null)
            {
                this._identityContent = this._createIdentityContent();
            }
            return this._identityContent;
        }

        public bool _hasSelection()
        {
            // Returns the cached value while a render is in progress, and otherwise scans the
            // children.
            return this._cachedHasSelection != null ? _Utility._toNonNullBoolean(this._cachedHasSelection, /*defaultValue*/ false) : this._hasSelectionDeep();
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            IHitTestResult result = null;
            var rectangle = this._getRectangle();
            // With no rectangle, or on its own z level with the point outside, the plot area hands
            // the test straight to the base implementation.
            if (rectangle == null || (this._zLevel == currentZLevel && !rectangle.contains(point)))
            {
                return base._hitTest(point, currentZLevel, prediction);
            }

            if (this._frontLegendLayerView != null)
            {
                result = this._frontLegendLayerView._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }

            // `slice` copies the list before `reverse`, so the view's own order is untouched.
            // Children are tested last-drawn first, so the topmost child wins.
            foreach (var layoutView in this._getLayoutViews().slice().reverse())
            {
                result = layoutView != null ? layoutView._hitTest(point, currentZLevel, prediction) : (IHitTestResult)null;
                if (result != null)
                {
                    return result;
                }
            }

            if (this._backLegendLayerView != null)
            {
                result = this._backLegendLayerView._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }

            // A point that misses every layer and child still hits the plot area itself on its own
            // z level, provided the prediction accepts the result.
            if (this._zLevel == currentZLevel)
            {
                result = new HitTestResult(point, this, /*_model*/this, ElementType.PlotArea, /*_valueMap*/ null);
                return prediction == null || (prediction != null && prediction.predicate(result))
                    ? result
                    : null;
            }

            return base._hitTest(point, currentZLevel, prediction);

        }


        /// <summary>
        /// The base is disposed first, then each legend layer that was built.
        /// </summary>
        public override void dispose()
        {
            base.dispose();

            if (this._backLegendLayerView != null)
            {
                this._backLegendLayerView.dispose();
            }
            if (this._frontLegendLayerView != null)
            {
                this._frontLegendLayerView.dispose();
            }
        }

        /// <summary>
        /// Walks the panes, and the plots in each pane, in order, and returns the first non-null
        /// tracker model. Returns null if nothing answers.
        /// </summary>
        public IShowTrackerViewModel _queryRelatedShowTrackerModel(double x, double y)
        {
            foreach (var pp in this.plotsPanes)
            {
                foreach (var plot in pp.plots)
                {
                    if (plot is IQueryShowTrackerModel)
                    {
                        var res = (plot as IQueryShowTrackerModel)._queryRelatedShowTrackerModel(x, y);
                        if (res != null)
                        {
                            return res;
                        }
                    }
                }
            }

            return null;
        }
        #endregion ILayoutListView


        #region PlotAreaModel
        public ElementType type
        {
            get { return ElementType.PlotArea; }
        }

        public IViewModel parent
        {
            get { return _ViewUtility._findViewModel(this._owner); }
        }
        /// <summary>
        /// Falls back to 0 when the option leaves the row unset; `column` does the same.
        /// </summary>
        public int row
        {
            get { return this._definition._plotAreaOption.row ?? 0; }
        }
        public int column
        {
            get { return this._definition._plotAreaOption.column ?? 0; }
        }

        /// <summary>
        /// Skips null legend views and views that have no model, so the list can be shorter than
        /// `_getLegendViews`.
        /// </summary>
        public List<ILegendModel> legends
        {
            get
            {
                var result = new List<ILegendModel>();
                foreach (var legendView in this._getLegendViews())
                {
                    if (legendView != null)
                    {
                        var legendModel = _ViewModelUtility._toLegendModel(legendView);
                        if (legendModel != null)
                        {
                            result.push(legendModel);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Flattens the plots-pane views of every child layout view into one list.
        /// </summary>
        public List<IPlotsPaneModel> plotsPanes
        {
            get
            {
                var result = new List<IPlotsPaneModel>();

                foreach (var _plotAreaLayoutView in this._getLayoutViews())
                {
                    result.push(_plotAreaLayoutView._plotsPaneViews().toArray());
                }

                return result;
            }
        }



        public List<IShape> shapes
        {
            get
            {
                var result = new List<IShape>();

                // A single rectangle shape built from the view rectangle's center, width and
                // height.
                result.push(new _RectangleShape(this._getRectangle().center.x, this._getRectangle().center.y, this._getRectangle().width, this._getRectangle().height, 0));//body

                return result;
            }   
        }

        #endregion 

        #region IViewModel
        public override IQueryInterface queryInterface(string name)
        {
            // These interface names resolve to this view. Any other name is passed to the base
            // class.
            return ((name == "PlotAreaView" || name == "ModelView" || name == "_DvIdentityView" || name == "ViewModel" || name == "ShapeModel"))
                ? this
                : base.queryInterface(name);
        }

        #endregion



        #region IQueryShowTooltipModel 接口

        /// <summary>
        /// 返回相关区域的ShowTooltip接口
        /// </summary>
        public IShowTooltipModel queryRelatedTooltipViewModel(double x, double y)
        {
            // Uses the same pane-then-plot search order as the tracker query. The first non-null
            // tooltip model is returned, or null if none answers.
            foreach (var pp in this.plotsPanes)
            {
                foreach (var plot in pp.plots)
                {
                    if (plot is IQueryShowTooltipModel)
                    {
                        var res = (plot as IQueryShowTooltipModel).queryRelatedTooltipViewModel(x, y);
                        if (res != null)
                        {
                            return res;
                        }
                    }
                }
            }

            return null;
        }

        #endregion

    }


}
