/*
 * Base for chart plot views. It holds a plot definition and its data model, lazily builds the
 * overlay and data-label container views described by the definition, and exposes the plot as an
 * IPlotModel. Layout runs through _layoutData: each point view's layout list lays out its data,
 * then the coordinate system is attached, and the after-attach hook applies the conditional
 * formatting rules and calls useData on every addition view. Selection styles merge the plot-area
 * setting with the plot's own and are cached per view. Drawing flushes the displayable pipeline
 * after the base drawing, and subclasses supply the point views and the actual plot drawing.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    [TypeScriptIgnore]
    public partial interface IPlotModelWrapper
    {
        bool? visible
        {
            get;
            set;
        }

        IOverlaysOption overlays { get; }
    }

    [TypeScriptClass(IsAmbient = true)]
    public partial interface IPlotModel : IModel
    {
        ElementType type { get; }
        IViewModel parent { get; }
        IPlotDataModel data { get; }
        string name { get; }
        /// <summary>
        /// In the plot view below this is the point views that implement IPointModel, with all
        /// others dropped.
        /// </summary>
        List<IPointModel> points { get; }
        [System.Obsolete("The \"items\" has been deprecated.")]
        List<object> items { get; }
        IPlotOption option { get; }
        /// <summary>
        /// In the plot view below this is the overlay views mapped to overlay models, with entries
        /// that map to null removed.
        /// </summary>
        List<IOverlayModel> overlays { get; }
    }

    /// <summary>
    /// Subclasses must supply _getPointViews, _hasSelectedPointView and _draw, and most traversals
    /// and queries here go through _getPointViews.
    /// </summary>
    public abstract class _BasePlotView<TOwnerView, TDefinition, TPlotDataModel, TPointView> : _BaseView<TOwnerView>,
        IPlotView,
        IWithLabelViewTraversal,
        IWithDataPointStyleOption,
        IWithSelectedStyleOption,
        IWithUnselectedStyleOption,
        IWithHoverStyleOption,
        IPlotModel,
        IDisplayable
        where TOwnerView : IPlotListLayoutView
        where TDefinition : IPlotDefinition
        where TPlotDataModel : IPlotData
        where TPointView : IPointView
    {
        /// <summary>
        /// Stays at _Rectangle.ReadOnlyRect until _layout passes a rectangle to _layoutContent,
        /// whose base version stores it.
        /// </summary>
        private IRectangle _rectangleValue = _Rectangle.ReadOnlyRect;
        /// <summary>
        /// Null means not yet built; _getOverlayViews fills it once from the definition and never
        /// rebuilds it.
        /// </summary>
        private List<IOverlayView> _overlays;

        /// <summary>
        /// Null means not yet built; _getDataLabelContainerViews fills it once, like _overlays.
        /// </summary>
        private List<IDataLabelContainerView> _dataLabels;

        /// <summary>
        /// Kept apart from the cached definition because a null search result is valid, and this
        /// flag stops the search from running again.
        /// </summary>
        private bool _dataLabelDefInited;
        private IDataLabelDefinition _dataLabelDefinitionForPointView;

        /// <summary>
        /// Overlay views followed by data label containers, captured once on first use.
        /// </summary>
        private List<IPlotAdditionView> _plotAdditionViews;
        private string _identityKey;
        /// <summary>
        /// Cached by _getSelectedStyleOption; a null result is not cached, so the merge runs again
        /// on the next call.
        /// </summary>
        private Options.ISelectionStyleOption _selectedStyleOption;
        private Options.ISelectionStyleOption _unselectedStyleOption;

        /// <summary>
        /// Built once in the constructor and applied in creation order by
        /// _applyConditionFormattingRules.
        /// </summary>
        private readonly List<IConditionalFormattingRule> _conditionalFormattingRules;

        protected DisplayablePipeLine _displayablePipeLine;

        protected readonly TPlotDataModel _dataModel;

        public TDefinition _definition { get; private set; }

        /// <summary>
        /// _definition must be assigned before the rules are created, because
        /// _createConditionFormattingRules reads its plugin options. That virtual call runs before
        /// any subclass constructor body.
        /// </summary>
        public _BasePlotView(TOwnerView layoutView, TDefinition definition, TPlotDataModel plotData) : base(layoutView)
        {
            _definition = definition;
            _dataModel = plotData;

            // rules
            _conditionalFormattingRules = _createConditionFormattingRules(definition._plotConfigOption.rules);
            // colorIterator
            this._colorIterator = definition._getColorIterator();

            _displayablePipeLine = new DisplayablePipeLine(this);
        }

        /// <summary>
        /// Takes the data model type plus this view's position among the layout view's plot views
        /// and hashes it with a "hash" prefix. For example, a type "T" at index 2 hashes "hashT2".
        /// IndexOf gives -1 when the view is not in the list.
        /// </summary>
        protected virtual string _createIdentityContent()
        {
            var index = _getLayoutView()._findAllPlotViews().IndexOf(this).toString();
            var typeAndIndex = _definition._getDataModelType() + index;
            return _Utility._hashCode("hash" + typeAndIndex);
        }

        /// <summary>
        /// The base version acts only on rules of type "point" and hands each one to every point
        /// view. Series rules have no effect here unless a subclass overrides this.
        /// </summary>
        protected virtual void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            if (rule._option.type == "point")
            {
                _traversePointView<ITraverseContext>((c, r) => c._applyConditionFormattingRule(rule), null);
            }
        }

        /// <summary>
        /// Runs once on every point view after all rules have been applied.
        /// </summary>
        protected virtual void _afterApplyConditionFormattingRules() => _traversePointView<ITraverseContext>((c, r) => c._afterApplyConditionFormattingRules(), null);

        public IRectangle _rectangle() => _rectangleValue;

        protected void _updateRectangle(IRectangle value) => _rectangleValue = value;

        /// <summary>
        /// The base _layoutContent only stores the rectangle, so an override that neither calls it
        /// nor _updateRectangle leaves _rectangle() unchanged.
        /// </summary>
        public void _layout(IRender render, IRectangle rectangle, IRenderContext context) => _layoutContent(render, rectangle, context);

        public IPlotAreaView _plotAreaView() => _getLayoutView()._getPlotAreaView();

        /// <summary>
        /// Finds the coordinate system view that matches the definition's coordinate system
        /// definition and returns its plot list view.
        /// </summary>
        public IPlotListView _plotListView() => _getLayoutView()._coordinateSystemView(_definition.coordinateSystemDefinition)._getPlotListView();

        /// <summary>
        /// Keeps only the point views that report _isFiltered() as false.
        /// </summary>
        public List<IPointView> _filterPointViews() => _getPointViews().filter(_ => _._isFiltered() == false);

        /// <summary>
        /// Candidates are the point views that are not filtered out, not selected and visible.
        /// </summary>
        public virtual List<IAdornerSelectingView> _getAdornerSelectingViews()
        {
            var result = new List<IAdornerSelectingView>();
            foreach (var item in _filterPointViews())
            {
                if (item._isSelected() == false && item._isVisible() == true)
                {
                    result.push(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first non-null tooltip whose scope is null, "point" or "dataPoint". For
        /// [null, {scope:"series"}, {scope:null}] it returns the third. It returns null when the
        /// list is null, empty or has no match.
        /// </summary>
        public virtual Options.IPlotConfigTooltipOption _dataPointTooltipOption()
        {
            var tooltips = _definition._plotConfigOption.tooltip;
            if (tooltips == null || tooltips.Count == 0)
            {
                return null;
            }
            foreach (var l in tooltips)
            {
                if (l == null)
                {
                    continue;
                }
                if (l.scope != null && l.scope != "point" && l.scope != "dataPoint")
                {
                    continue;
                }
                return l;
            }
            return null;
        }

        protected override string _getClassName() => "PlotView";

        /// <summary>
        /// Empty in the base; subclasses map the plot onto the axes here.
        /// </summary>
        protected virtual void _attachCoordinateSystem(List<Options.IAxisOption> axisOptions)
        {
        }

        /// <summary>
        /// Each point layout list lays out its data before the coordinate system is attached, so
        /// the after-attach hook applies rules and useData to laid-out points.
        /// </summary>
        public virtual void _layoutData()
        {
            _traversePointView<ITraverseContext>((c, r) =>
           {
               if (c._pointLayoutListView() != null)
               {
                   c._pointLayoutListView()._layoutData();
               }
           }, null);
            _beforeAttachCoordinateSystem();
            _attachCoordinateSystem(_definition._axisOptions);
            _afterAttachCoordinateSystem();
        }

        protected virtual void _beforeAttachCoordinateSystem()
        {
        }

        /// <summary>
        /// The base applies every conditional formatting rule and then calls useData on each
        /// overlay and data label container, so overrides that skip base lose both steps.
        /// </summary>
        protected virtual void _afterAttachCoordinateSystem()
        {
            _applyConditionFormattingRules();
            _traverseAdditionView<ITraverseContext>((c, r) => c.useData(), null);
        }

        public virtual IDataLabelsRender _getDataLabelsRender()
        {
            return new _DataLabelsRender();
        }

        /// <summary>
        /// On first call this also forces the overlay and data label container lists to be built.
        /// The combined list is not refreshed afterwards.
        /// </summary>
        List<IPlotAdditionView> _getPlotAdditionViews()
        {
            if (_plotAdditionViews == null)
            {
                _plotAdditionViews = new List<IPlotAdditionView>();
                _plotAdditionViews.push(_getOverlayViews().toArray());
                _plotAdditionViews.push(_getDataLabelContainerViews().toArray());
            }
            return _plotAdditionViews;
        }

        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _updateRectangle(rectangle);
        }

        /// <summary>
        /// The pipeline is flushed only after the base view has drawn.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            base._drawView(render, context);
            _displayablePipeLine._flush(render, context);
        }

        /// <summary>
        /// The condition string is evaluated with the definition's plugins against every point
        /// view, filtered ones included. Matches come back in traversal order, and the list is
        /// empty if none match.
        /// </summary>
        public virtual List<IPointView> _query(string condition)
        {
            var result = new List<IPointView>();

            var plugins = _definition._pluginCollection;

            var pcr = new _VectorConditionalRule(condition, plugins);
            _traversePointView<ITraverseContext>((c, r) =>
           {
               if (pcr.evaluate(c))
               {
                   result.push(c);
               }
           }, null);

            return result;
        }

        /// <summary>
        /// For each non-null option the built-in builders are tried first and their rule wins.
        /// Otherwise "point" and "series" types get the generic point or series rule, and any other
        /// type is dropped. A null or empty list gives an empty result.
        /// </summary>
        protected virtual List<IConditionalFormattingRule> _createConditionFormattingRules(List<Options.IRuleOption> ruleOptions)
        {
            if (ruleOptions == null || ruleOptions.Count == 0)
            {
                return new List<IConditionalFormattingRule>();
            }
            var result = new List<IConditionalFormattingRule>();
            foreach (var item in ruleOptions)
            {
                if (item == null)
                {
                    continue;
                }
                // built-in rules
                var rule = _BuildInConditionalFormattingRuleBuilderCollection._defaultBuildInConditionalFormattingRuleBuilders()._conditionalFormattingRule(item, _definition._plotConfigOption.plugins, _definition._pluginCollection);
                if (rule != null)
                {
                    result.push(rule);
                    continue;
                }
                if (item.type == "point")
                {
                    result.push(new _PointConditionalFormattingRule(item, _definition._plotConfigOption.plugins, _definition._pluginCollection));
                }
                else if (item.type == "series")
                {
                    result.push(new _SeriesConditionalFormattingRule(item, _definition._plotConfigOption.plugins, _definition._pluginCollection));
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the overlay views first if needed, then builds the items inside each one.
        /// </summary>
        public void _generateOverlays()
        {
            foreach (var item in _getOverlayViews())
            {
                item._buildOverlayItemViews();
            }
        }

        /// <summary>
        /// Null definitions and definitions that build no view are skipped.
        /// </summary>
        public List<IOverlayView> _getOverlayViews()
        {
            if (_overlays == null)
            {
                _overlays = new List<IOverlayView>();
                foreach (var item in _definition._overlayDefinitions())
                {
                    var overlayView = _buildOverlayView(item);
                    if (overlayView != null)
                    {
                        _overlays.push(overlayView);
                    }
                }
            }
            return _overlays;
        }

        private List<IDataLabelContainerView> _getDataLabelContainerViews()
        {

            if (_dataLabels == null)
            {
                _dataLabels = new List<IDataLabelContainerView>();
                foreach (var item in _definition._dataLabelDefinitions())
                {
                    var dataLabelView = _createDataLabelContainerView(item);
                    if (dataLabelView != null)
                    {
                        _dataLabels.push(dataLabelView);
                    }
                }
            }
            return _dataLabels;
        }

        /// <summary>
        /// Virtual so subclasses can change how a container is made. A null definition gives null,
        /// which the caller skips.
        /// </summary>
        protected virtual IDataLabelContainerView _createDataLabelContainerView(IDataLabelDefinition definition)
        {
            if (definition != null)
            {
                return definition._buildLabelContainerView(this);
            }
            return null;
        }

        private IOverlayView _buildOverlayView(IOverlayDefinition definition)
        {
            if (definition != null)
            {
                return definition._buildOverlayView(this);
            }
            return null;
        }

        public IPlotDefinition _getDefinition() => _definition;

        public IPlotDefinition _getPlotDefinition() => _definition;

        /// <summary>
        /// Searches only once and picks the first definition whose scope is null, "point" or
        /// "dataPoint". For scopes ["series", null] it picks the second. The result is cached even
        /// when it is null.
        /// </summary>
        public IDataLabelDefinition _getDataLabelDefinitionForPointView()
        {
            if (_dataLabelDefInited == false)
            {
                _dataLabelDefInited = true;
                foreach (var item in _definition._dataLabelDefinitions())
                {
                    var scope = item._getDataLabelOption().scope;
                    if (scope != null)
                    {
                        if (scope != "point" && scope != "dataPoint")
                        {
                            continue;
                        }
                    }
                    _dataLabelDefinitionForPointView = item;
                    break;
                }
            }
            return _dataLabelDefinitionForPointView;
        }

        /// <summary>
        /// Null when no data label definition applies to point views.
        /// </summary>
        public GrapeCity.DataVisualization.Options.IDataLabelOption _getDataLabelOptionForPointView()
        {
            var definition = _getDataLabelDefinitionForPointView();
            if (definition != null)
            {
                return definition._getDataLabelOption();
            }
            return null;
        }

        public IPlotListLayoutView _getLayoutView() => (IPlotListLayoutView)_owner;

        /// <summary>
        /// _cancel is checked before each callback, so a callback that sets it stops the walk
        /// before the next item. With a null context every point view is visited.
        /// </summary>
        public virtual void _traversePointView<TContext>(ITraverseCallbackWithContext<IPointView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            foreach (var item in _getPointViews())
            {
                if (context != null)
                {
                    if (context._cancel)
                    {
                        return;
                    }
                }
                callback(item, context);
            }
        }

        /// <summary>
        /// Same cancellation rule as _traversePointView, over overlays first and then data label
        /// containers.
        /// </summary>
        public void _traverseAdditionView<TContext>(ITraverseCallbackWithContext<IPlotAdditionView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            foreach (var item in _getPlotAdditionViews())
            {
                if (context != null)
                {
                    if (context._cancel)
                    {
                        return;
                    }
                }
                callback(item, context);
            }
        }

        public void _traverseOverlayView<TContext>(ITraverseCallbackWithContext<IOverlayView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            foreach (var item in _getOverlayViews())
            {
                if (context != null)
                {
                    if (context._cancel)
                    {
                        return;
                    }
                }
                callback(item, context);
            }
        }

        public void _traverseDataLabelContainerView<TContext>(ITraverseCallbackWithContext<IDataLabelContainerView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            foreach (var item in _getDataLabelContainerViews())
            {
                if (context != null)
                {
                    if (context._cancel)
                    {
                        return;
                    }
                }
                callback(item, context);
            }
        }

        /// <summary>
        /// Walks the labels of each data label container first, then those of overlays that support
        /// label traversal. Cancellation is checked after each container's walk rather than before
        /// it.
        /// </summary>
        public virtual void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            foreach (var item in _getDataLabelContainerViews())
            {
                (item as IWithLabelViewTraversal)._traverseLabelView(callback, context);
                if (context != null)
                {
                    if (context._cancel)
                    {
                        return;
                    }
                }
            }
            foreach (var item in _getOverlayViews())
            {
                if (item is IWithLabelViewTraversal)
                {
                    (item as IWithLabelViewTraversal)._traverseLabelView(callback, context);
                    if (context != null)
                    {
                        if (context._cancel)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The after-apply hook runs once even when there are no rules.
        /// </summary>
        public void _applyConditionFormattingRules()
        {
            foreach (var item in _conditionalFormattingRules)
            {
                _applyConditionFormattingRule(item);
            }
            _afterApplyConditionFormattingRules();
        }

        public ICoordinateSystemView _coordinateSystemView() => _plotListView()._getCoordinateSystemView();

        public GrapeCity.DataVisualization.Options.IDataPointStyleOption _getDataPointStyleOption() => _definition._plotConfigOption.style;

        /// <summary>
        /// Built lazily; see _buildSelectedStyleOption.
        /// </summary>
        public GrapeCity.DataVisualization.Options.ISelectionStyleOption _getSelectedStyleOption()
        {
            if (_selectedStyleOption == null)
            {
                _selectedStyleOption = _buildSelectedStyleOption();
            }
            return _selectedStyleOption;
        }

        /// <summary>
        /// When both the plot area's option (s2) and the plot's own selectedStyle exist, they are
        /// merged into a new _SelectionStyleOption, s2 first and then the plot's. Otherwise
        /// whichever one is non-null is returned, or null.
        /// </summary>
        protected Options.ISelectionStyleOption _buildSelectedStyleOption()
        {
            Options.ISelectionStyleOption selectedStyleOption = null;
            var s2 = _getLayoutView()._getPlotAreaView()._getDvView()._getSelectedStyleOption();
            var def = _definition;
            selectedStyleOption = def._plotConfigOption.selectedStyle;
            if (s2 != null && selectedStyleOption != null)
            {
                var r3 = new Options._SelectionStyleOption(null, null);
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(r3, s2);
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(r3, selectedStyleOption);
                return r3;
            }
            if (s2 != null)
            {
                return s2;
            }
            if (selectedStyleOption != null)
            {
                return selectedStyleOption;
            }
            return null;
        }

        /// <summary>
        /// Built lazily; a null result is rebuilt on every call.
        /// </summary>
        public GrapeCity.DataVisualization.Options.ISelectionStyleOption _getUnselectedStyleOption()
        {
            if (_unselectedStyleOption == null)
            {
                _unselectedStyleOption = _buildUnselectedStyleOption();
            }
            return _unselectedStyleOption;
        }

        /// <summary>
        /// Same resolution as _buildSelectedStyleOption, using the unselected style options.
        /// </summary>
        protected Options.ISelectionStyleOption _buildUnselectedStyleOption()
        {
            Options.ISelectionStyleOption unselectedStyleOption = null;
            var s2 = _getLayoutView()._getPlotAreaView()._getDvView()._getUnselectedStyleOption();
            var def = _definition;
            unselectedStyleOption = def._plotConfigOption.unselectedStyle;
            if (s2 != null && unselectedStyleOption != null)
            {
                var r3 = new Options._SelectionStyleOption(null, null);
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(r3, s2);
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(r3, unselectedStyleOption);
                return r3;
            }
            if (s2 != null)
            {
                return s2;
            }
            if (unselectedStyleOption != null)
            {
                return unselectedStyleOption;
            }
            return null;
        }
        public GrapeCity.DataVisualization.Options.IDataPointStyleOption _getHoverStyleOption() => _definition._plotConfigOption.hoverStyle;

        /// <summary>
        /// The three plot interface names resolve to this view, and every other name is left to the
        /// base.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name != "IPlotModel" && name != "_IPlotView" && name != "IPlotView")
            {
                return base.queryInterface(name);
            }
            return this;
        }

        /// <summary>
        /// Layout view id followed by the hashed type and index, computed on the first call. Later
        /// changes to plot order do not change the cached id.
        /// </summary>
        public string _id()
        {
            if (_identityKey == null)
            {
                _identityKey = _getLayoutView()._id() + _createIdentityContent();
            }
            return _identityKey;
        }

        /// <summary>
        /// Hit tests on this view never succeed; point and other child views handle hits.
        /// </summary>
        public bool _contains(double x, double y) => false;

        public bool _cutOff() => false;

        public ElementType type => ElementType.Plot;

        public IViewModel parent => _getLayoutView();

        /// <summary>
        /// Converted from the data model on every access.
        /// </summary>
        public IPlotDataModel data => _DataModelUtility._toPlotDataModel(_dataModel);

        /// <summary>
        /// Point views that do not implement IPointModel are removed rather than left as null
        /// entries.
        /// </summary>
        public List<IPointModel> points => _getPointViews().map(_ => _ is IPointModel ? _ as IPointModel : null).filter(_ => _ != null);

        [System.Obsolete("The \"items\" has been deprecated.")]
        public List<object> items => _dataModel._dataSlices._getItems();

        public IPlotOption option => _definition._plotOption;

        public List<IOverlayModel> overlays => _getOverlayViews().map(_OverlayViewModelUtility._toOverlayModel).filter(_ => _ != null);

        /// <summary>
        /// The plot's name is the definition's type string.
        /// </summary>
        public string name => _definition._getType();

        public abstract List<IPointView> _getPointViews();

        public abstract bool _hasSelectedPointView();

        public abstract void _draw(IRender render, IRenderContext context);

        /// <summary>
        /// Set once in the constructor from the definition.
        /// </summary>
        public IColorIterator _colorIterator { get; private set; }
    }
}
