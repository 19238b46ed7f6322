/*
 * Provides the view for one chart plot area: it lays out, draws and hit-tests its child layout
 * views, framed by an optional back legend layer and front legend layer. Data enters through
 * _loadDataSources, which feeds the children, regenerates plot overlays and builds both legend
 * layers; until that call the legend layer fields stay null, and every use checks for that.
 * _layoutData lays the children out again and refreshes every legend, and _layout runs it first
 * whenever _isDataDirty is set. Children are drawn between the back and front legends and
 * hit-tested in the reverse order. queryInterface also exposes the view as plot area, shape,
 * tracker and tooltip models.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Holds an identity string, two optional legend layers and a color iterator taken from the
    /// definition's palette.
    /// </summary>
    public class _PlotAreaView : _BaseLayoutListView<IDvView, IPlotAreaDefinition>, IPlotAreaView
    {
        /// <summary>
        /// Raw identity from the constructor; _id hashes it once and caches the result.
        /// </summary>
        private readonly string _identity;
        /// <summary>
        /// Built in _generateLegendLayers; laid out and drawn before the children and hit-tested
        /// after them, so it sits underneath the plots.
        /// </summary>
        private ILegendLayerView _backLegendLayerView;
        /// <summary>
        /// Drawn after the children and hit-tested first, so it sits on top of the plots.
        /// </summary>
        private ILegendLayerView _frontLegendLayerView;

        public _PlotAreaView(IDvView ownerView, IPlotAreaDefinition definition, string identity) : base(ownerView, definition)
        {
            _identity = identity;

            // The constructor clears the dirty flag, so the first _layout does not run _layoutData
            // unless a caller sets it first.
            _colorIterator = new _ColorIterator(definition._getPaletteColorProvider());
            _isDataDirty = false;
        }

        protected string _createIdentityContent()
        {
            // Concatenating with a string literal means a null identity is hashed as text rather
            // than passed on as null.
            var oldId = _identity;

            return _Utility._hashCode("" + oldId);
        }

        protected override IPaddingOption _paddings()
        {
            return _definition._plotAreaOption.padding;
        }

        protected bool _hasSelection()
        {
            // Returns true at the first child that reports a selection; with no children the
            // result is false.
            foreach (var el in _getLayoutViews())
            {
                if (!el._hasSelection())
                    continue;
                return true;
            }
            return false;
        }

        protected override string _getClassName()
        {
            return "plot-area";
        }

        /// <summary>
        /// _layout reads this flag but never clears it; only the constructor assigns false.
        /// </summary>
        public bool _isDataDirty { get; set; }
        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (_isDataDirty)
                _layoutData();
            base._layout(render, rectangle, context);
        }

        protected override void _layoutInnerContent(IRender render, IRectangle excludedPaddingsRectangle, IRenderContext context)
        {
            render.beginTransform();
            {
                _applyStyle(render);

                // Cloned so that clamping and later changes do not alter the caller's rectangle;
                // the inner rect is cleared so the legend layers never see a value left over from
                // an earlier pass.
                excludedPaddingsRectangle = excludedPaddingsRectangle.clone();
                context._innerPlotAreaRect = null;

                // Paddings larger than the available space would give negative sizes, so both are
                // clamped to zero.
                if (excludedPaddingsRectangle.width < 0)
                    excludedPaddingsRectangle.width = 0;
                if (excludedPaddingsRectangle.height < 0)
                    excludedPaddingsRectangle.height = 0;

                var plotsMargin = _definition._plotAreaOption.plotsMargin;
                context._plotsMarginRectangle = null;
                if (plotsMargin != null)
                {
                    var plotsMarginRectangle = excludedPaddingsRectangle.clone();
                    var width = excludedPaddingsRectangle.width;
                    var height = excludedPaddingsRectangle.height;
                    // The margins are fractions of the padded size: with width 400, left 0.1 and
                    // right 0.05, left moves by 40 and width becomes 400 - (40 + 20) = 340.
                    plotsMarginRectangle.left += plotsMargin.left * width;
                    plotsMarginRectangle.top += plotsMargin.top * height;
                    plotsMarginRectangle.width -= (plotsMargin.left * width + plotsMargin.right * width);
                    plotsMarginRectangle.height -= (plotsMargin.top * height + plotsMargin.bottom * height);
                    context._plotsMarginRectangle = plotsMarginRectangle;
                }

                // Each legend layer returns the space it leaves free; a missing layer leaves the
                // whole padded rectangle, so the intersection then equals the other layer's
                // result.
                var rectBackLayerLegend = excludedPaddingsRectangle;
                if (_backLegendLayerView != null)
                    rectBackLayerLegend = _backLegendLayerView._layout(render, excludedPaddingsRectangle, context);

                var rectFrontLayerLegend = excludedPaddingsRectangle;
                if (_frontLegendLayerView != null)
                    rectFrontLayerLegend = _frontLegendLayerView._layout(render, excludedPaddingsRectangle, context);

                var innerPlotAreaRect = _RectangleUtility._intersectionOfRectangle(rectBackLayerLegend, rectFrontLayerLegend);
                // Legend results that do not overlap can give a negative intersection, which is
                // clamped to an empty rectangle.
                if (innerPlotAreaRect.width < 0)
                    innerPlotAreaRect.width = 0;
                if (innerPlotAreaRect.height < 0)
                    innerPlotAreaRect.height = 0;
                // The context gets its own copy, separate from the rectangle handed to the
                // children.
                context._innerPlotAreaRect = innerPlotAreaRect.clone();

                foreach (var el in _getLayoutViews())
                {
                    el._layout(render, innerPlotAreaRect, context);
                }
                // Both context fields are cleared after the children, so they hold values only
                // during this plot area's layout pass.
                context._innerPlotAreaRect = null;
                context._plotsMarginRectangle = null;
            }
            render.restoreTransform();
        }

        protected override void _renderChildren(IRender render, IRenderContext context)
        {
            var strokeWidth = _getStyle().strokeWidth;

            var rect = _getRectangle();

            // The rectangle is shrunk by the stroke width when the fill is visible or a positive
            // stroke is set, which keeps the region inside the border.
            if (!_ColorUtility._isTransparent(_getStyle().fill) || (strokeWidth != null && strokeWidth > 0))
                rect = _RectangleUtility._inflateRectangle(rect, -(double)strokeWidth, -(double)strokeWidth);

            var region = RegionBuilder.defaultRegionBuilder.buildRectangleRegion(
                rect.left,
                rect.top,
                rect.width,
                rect.height
            );

            // At the plot area's own z-level the inner content is drawn inside a group built with
            // the region; at any other level it is drawn directly without that group.
            if (_zLevel == context._currentZLevel)
            {
                render.drawGroup(null, region, null, (r) =>
                {
                    _renderInnerContent(r, _innerRectangle, context);
                });
            }
            else
            {
                _renderInnerContent(render, _innerRectangle, context);
            }
        }

        protected override void _renderInnerContent(IRender render, IRectangle excludedPaddingRectangle, IRenderContext context)
        {
            // Overlap state from the previous render is cleared on every label before the plots
            // draw and measure their labels again.
            _resetLabelOverlaps();

            render.beginTransform();
            {
                // Children can read hasSelectionInPlotArea only during this pass; it is reset to
                // false after the transform is restored.
                context.hasSelectionInPlotArea = _hasSelection();
                _applyStyle(render);

                // The drawing order back legend, children, front legend decides what appears on
                // top.
                if (_backLegendLayerView != null)
                {
                    _backLegendLayerView._render(render, context);
                }

                foreach (var el in _getLayoutViews())
                {
                    el._render(render, context);
                }

                if (_frontLegendLayerView != null)
                {
                    _frontLegendLayerView._render(render, context);
                }
            }
            render.restoreTransform();
            context.hasSelectionInPlotArea = false;
        }

        private void _resetLabelOverlaps()
        {
            // Walks every plot of each child, then every label of each plot. Each plot is cast
            // directly to IWithLabelViewTraversal, so every plot view must implement it.
            foreach (var el in _getLayoutViews())
            {
                el._traversePlotView<ITraverseContext>(new ITraverseCallbackWithContext<IPlotView, ITraverseContext>(_resetPlotLabelOverlaps), null);
            }
        }

        private static void _resetPlotLabelOverlaps(IPlotView plot, ITraverseContext context)
        {
            ((IWithLabelViewTraversal)plot)._traverseLabelView<ITraverseContext>(new ITraverseCallbackWithContext<ILabelView, ITraverseContext>(_resetLabelOverlap), null);
        }

        private static void _resetLabelOverlap(ILabelView label, ITraverseContext context)
        {
            // Only labels that support overlap tracking are touched; their overlap is set back to
            // null.
            if (label is IOverlapLabelView)
            {
                (label as IOverlapLabelView)._setOverlap(null);
            }
        }

        protected void _applyStyle(IRender render)
        {
            // Applied to the render at the start of both layout and render, inside the transform
            // that restoreTransform later undoes.
            _OptionUtility._applyStyleOption(render, _definition._plotAreaOption.style);

            _OptionUtility._applyTextStyleOption(render, _definition._plotAreaOption.textStyle);
        }

        #region interface

        /// <summary>
        /// Returns the first category value view of the axis that contains the point, or null when
        /// the axis is null or nothing matches.
        /// </summary>
        IViewModel _getCategoryValueViewOfPixelFromAxis(IAxisView axisView, IPoint pos)
        {
            if (axisView != null)
            {
                foreach (var cvView in axisView._categoryValueViews())
                {
                    if (!cvView.contains(pos))
                        continue;
                    return cvView;
                }
            }
            return null;
        }

        public IColorIterator _colorIterator { get; private set; }


        public IPlotAreaDefinition _getDefinition()
        {
            return _definition;
        }

        public IDvView _getDvView()
        {
            return _owner;
        }

        public List<IPlotView> _getPlotViews()
        {
            // Gathers the plot views of each child in child order; the list is rebuilt on each
            // call.
            var result = new List<IPlotView>();
            foreach (var el in _getLayoutViews())
            {
                var plots = el._findAllPlotViews().toArray();
                result.push(plots);
            }
            return result;
        }

        public List<ILegendView> _getLegendViews()
        {
            // Back legends come before front legends; a missing layer contributes nothing.
            var result = new List<ILegendView>();
            if (_backLegendLayerView != null)
            {
                var backs = _backLegendLayerView._getLegendViews().toArray();
                result.push(backs);
            }
            if (_frontLegendLayerView != null)
            {
                var fronts = _frontLegendLayerView._getLegendViews().toArray();
                result.push(fronts);
            }
            return result;
        }

        private void _generateOverlays()
        {
            // Called from _loadDataSources after every child has received its data.
            foreach (var plot in _getPlotViews())
            {
                plot._generateOverlays();
            }
        }

        private void _generateLegendLayers()
        {
            // The built-in builders turn the plot area's plugin options and plugin collection into
            // a layer definition. One set of legend views is built and handed to both layer
            // builders. A layer field is assigned only when its builder exists.
            var layersDef = _BuildInLegendLayerDefinitionBuilderCollection._buildInLegendLayerDefinitionBuilders()._legendLayerDefinition(_definition._plotAreaOption.plugins, _definition._pluginCollection);

            var legends = new _LegendViewsBuilder(layersDef._getLegendViewBuilder())._buildLegendViews(this);
            if (layersDef._backLegendLayerViewBuilder != null)
            {
                _backLegendLayerView = layersDef._backLegendLayerViewBuilder._buildLegendLayerView(this, legends);
            }
            if (layersDef._frontLegendLayerViewBuilder != null)
            {
                _frontLegendLayerView = layersDef._frontLegendLayerViewBuilder._buildLegendLayerView(this, legends);
            }
        }

        protected override IStyle _getStyle()
        {
            // Built once and cached in _style, so option changes made afterwards do not appear
            // until _style is cleared.
            if (_style == null)
            {
                _style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                // Starts with no fill and the default border, then applies the general config
                // style, the plot area style and plotAreaStyle in that order, each on top of the
                // earlier ones.
                _StyleUtility._applyFill(_style, _CssColor._none());

                //Plot Area Border
                _StyleUtility._applyStyle(_style, _ViewUtility._defaultBorderStyle());

                _OptionUtility._applyStyleOption(_style, _definition._getDvConfigOption().style);
                _OptionUtility._applyStyleOption(_style, _definition._plotAreaOption.style);

                _OptionUtility._applyStyleOption(_style, _definition._plotAreaOption.plotAreaStyle);
            }

            return _style;
        }

        public void _loadDataSources(IDataSourceDictionary dataSources)
        {
            // Only children that implement ILoadDataSource receive the data sources; the others
            // are skipped.
            foreach (var o in _getLayoutViews())
            {
                if (o is ILoadDataSource)
                    (o as ILoadDataSource)._loadDataSources(dataSources);
            }

            // Overlays and legend layers are generated only after all children have loaded their
            // data.
            _generateOverlays();

            _generateLegendLayers();
        }

        public override void _layoutData()
        {
            // Children are laid out first, then every legend from both layers is refreshed.
            foreach (var o in _getLayoutViews())
            {
                o._layoutData();
            }
            _getLegendViews().forEach(_refreshLegend);
        }

        private static void _refreshLegend(ILegendView legend)
        {
            legend._refresh();
        }

        public override IPlotAreaView _getPlotAreaView()
        {
            return this;
        }

        public override string _id()
        {
            // The hash is computed on the first call and reused afterwards.
            if (_plotAreaIdentity == null)
            {
                _plotAreaIdentity = _createIdentityContent();
            }
            return _plotAreaIdentity;
        }

        private string _plotAreaIdentity;

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            IHitTestResult hitTestResult = null;

            var rect = _getRectangle();

            // With no rectangle yet, or with a point outside the area at its own z-level, the test
            // goes straight to the base class.
            if (rect == null || (_zLevel == currentZLevel && !rect.contains(point)))
                return base._hitTest(point, currentZLevel, prediction);

            if (_frontLegendLayerView != null)
            {
                hitTestResult = _frontLegendLayerView._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                    return hitTestResult;
            }

            // slice copies the list before reverse, so the stored order stays the same while the
            // last child, drawn on top, is tested first.
            foreach (var el in _getLayoutViews().slice().reverse())
            {
                hitTestResult = el != null ? el._hitTest(point, currentZLevel, prediction) : null;

                if (hitTestResult != null)
                    return hitTestResult;
            }

            if (_backLegendLayerView != null)
            {
                hitTestResult = _backLegendLayerView._hitTest(point, currentZLevel, prediction);
                if (hitTestResult != null)
                    return hitTestResult;
            }

            // The plot area itself is a hit only at its own z-level, and a prediction that rejects
            // the result yields null instead of a fallback.
            if (_zLevel == currentZLevel)
            {
                hitTestResult = new HitTestResult(point, this, this, ElementType.PlotArea, null);
                if (prediction != null && !prediction.predicate(hitTestResult))
                    return null;
                return hitTestResult;
            }

            return base._hitTest(point, currentZLevel, prediction);
        }

        public override void dispose()
        {
            // The base is disposed first, then each legend layer that exists.
            base.dispose();
            if (_backLegendLayerView != null)
            {
                _backLegendLayerView.dispose();
            }

            if (_frontLegendLayerView != null)
            {
                _frontLegendLayerView.dispose();
            }
        }

        #endregion
        /// <summary>
        /// Walks every plot of every pane and skips any plot whose queryInterface for
        /// IPolarPlotView returns null. For each remaining plot it takes the first series, requires
        /// it to be a cartesian series view, and searches that group's x-axis. The first category
        /// value view containing the point that is also a tracker model is returned; otherwise the
        /// result is null.
        /// </summary>
        public IShowTrackerViewModel _queryRelatedViewModel(double x, double y)
        {
            IShowTrackerViewModel result = null;
            var point = DrawingFactory.buildPoint(x, y);
            foreach (var pane in plotsPanes)
            {
                foreach (var plot in pane.plots)
                {
                    if (plot.queryInterface(nameof(IPolarPlotView)) == null)
                        continue;
                    var seriesView = (plot as ICartesianPlotModel).seriesList.get(0);
                    if (!(seriesView is ICartesianSeriesView))
                        continue;
                    result = _getCategoryValueViewOfPixelFromAxis(((seriesView as ICartesianSeriesView)._getCartesianGroupView())._xAxisView(), point) as IShowTrackerViewModel;
                    if (result != null)
                        return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same search as _queryRelatedViewModel but requires the found view to be a
        /// tooltip model.
        /// </summary>
        public IShowTooltipModel queryRelatedTooltipViewModel(double x, double y)
        {
            IShowTooltipModel result = null;
            var point = DrawingFactory.buildPoint(x, y);
            foreach (var pane in plotsPanes)
            {
                foreach (var plot in pane.plots)
                {
                    if (plot.queryInterface(nameof(IPolarPlotView)) == null)
                        continue;
                    var seriesView = (plot as ICartesianPlotModel).seriesList.get(0);
                    if (!(seriesView is ICartesianSeriesView))
                        continue;
                    result = _getCategoryValueViewOfPixelFromAxis(((seriesView as ICartesianSeriesView)._getCartesianGroupView())._xAxisView(), point) as IShowTooltipModel;
                    if (result != null)
                        return result;
                }
            }
            return result;
        }

        public ElementType type { get { return ElementType.PlotArea; } }
        public IViewModel parent { get { return _owner; } }

        /// <summary>
        /// Row and column fall back to 0 when the option leaves them unset.
        /// </summary>
        public int row { get { return _definition._plotAreaOption.row ?? 0; } }
        public int column { get { return _definition._plotAreaOption.column ?? 0; } }
        /// <summary>
        /// Built fresh on each access from both legend layers, skipping null entries.
        /// </summary>
        public List<ILegendModel> legends
        {
            get
            {
                var result = new List<ILegendModel>();
                foreach (var legend in _getLegendViews())
                {
                    if (legend != null)
                        result.push(legend);
                }
                return result;
            }
        }

        /// <summary>
        /// Collects every child's plot pane views; both query methods read this property and
        /// rebuild it each time.
        /// </summary>
        public List<IPlotsPaneModel> plotsPanes
        {
            get
            {
                var result = new List<IPlotsPaneModel>();
                foreach (var c in _getLayoutViews())
                {
                    result.push(c._plotsPaneViews().toArray());
                }
                return result;
            }
        }

        public List<IShape> shapes
        {
            get
            {
                // Describes the area as one rectangle shape centred on the view's current
                // rectangle.
                var r = _getRectangle();
                return new List<IShape>()
                {
                    new _RectangleShape(r.center.x, r.center.y, r.width, r.height, 0)
                };
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // The listed interface names resolve to this view; any other name is passed to the
            // base class.
            if (name == nameof(IPlotAreaView) ||
                name == nameof(IQueryShowTrackerViewModel) ||
                name == nameof(IQueryShowViewModel<IShowTrackerViewModel>) ||
                name == nameof(IQueryShowTooltipModel) ||
                name == nameof(IPlotAreaModel) ||
                name == nameof(IShapeModel))
                return this;
            return base.queryInterface(name);
        }
    }
}
