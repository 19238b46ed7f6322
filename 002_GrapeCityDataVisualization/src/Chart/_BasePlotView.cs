/*
 * Base view for one chart plot: it holds a plot definition and its data, builds the overlay and
 * data-label container views the definition describes, applies conditional formatting rules to
 * point views, and resolves selection styles. The constructor builds the formatting rules, the
 * color iterator and the display pipeline. _layoutData then lays out each point's layout list and
 * runs the before, attach and after coordinate-system hooks. The after hook applies the formatting
 * rules and then calls useData on every addition view. Overlay views, label containers, their
 * combined list, selection styles, the point label definition and the id are private caches that
 * this class builds lazily and never clears; subclasses supply the point views, selection state
 * and drawing.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using static GrapeCity.DataVisualization.TypeScript.ArrayExtension;
    using System.Text.Json;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public abstract class _BasePlotView<TOwnerView, TDefinition, TData> : _BaseView<TOwnerView>, IPlotView, IDisplayable, IPlotModel where TOwnerView : class, IPlotListLayoutView where TDefinition : class, IPlotDefinition where TData : class, IPlotData
    {
        /// <summary>
        /// Holds a shared read-only rectangle until _layoutContent stores the rectangle passed to
        /// _layout; _rectangle returns whichever is current.
        /// </summary>
        private IRectangle _rectangleValue = _Rectangle.ReadOnlyRect;

        /// <summary>
        /// Null means not yet built; _getOverlayViews fills it on first use.
        /// </summary>
        private List<IOverlayView> _overlayViews;

        private List<IDataLabelContainerView> _dataLabelContainerViews;

        /// <summary>
        /// A separate flag is needed because the matching label definition may itself be null;
        /// without the flag a plot with no matching definition would search again on every call.
        /// </summary>
        private bool _dataLabelDefinitionForPointViewComputed;

        private IDataLabelDefinition _dataLabelDefinitionForPointView;

        /// <summary>
        /// Combined list of overlay views followed by data label container views, built once by
        /// _getAllAdditionViews and walked by _traverseAdditionView.
        /// </summary>
        private List<IPlotAdditionView> _allAdornerViews;

        /// <summary>
        /// Cached result of _id, built on first call.
        /// </summary>
        private string _identiy;

        /// <summary>
        /// Cache for _getSelectedStyleOption; a null result is not remembered, so the build is
        /// retried on the next call.
        /// </summary>
        private ISelectionStyleOption _selectedStyleOption;

        private ISelectionStyleOption _unselectedStyleOption;

        protected _DisplayablePipeLine _displayablePipeLine;

        /// <summary>
        /// Built once in the constructor and applied in list order by
        /// _applyConditionFormattingRules.
        /// </summary>
        private readonly List<IConditionalFormattingRule> _allConditionFormattingRules;

        protected readonly TData _data;

        private TDefinition _definitionValue;

        private IColorIterator _colorIteratorValue;

        /// <summary>
        /// Order matters here: _definition must be set before _createConditionFormattingRules runs,
        /// because that method reads the definition's plugins and plugin collection. Since it is
        /// virtual, a subclass override runs before the subclass constructor body, so it cannot
        /// rely on subclass fields.
        /// </summary>
        public _BasePlotView(TOwnerView ownerView, TDefinition definition, TData data) : base(ownerView)
        {
            _definition = definition;
            _data = data;
            _allConditionFormattingRules = _createConditionFormattingRules(definition._plotConfigOption.rules);
            _colorIterator = definition._getColorIterator();
            // The pipeline receives this view and is flushed in _drawView after the base drawing.
            _displayablePipeLine = new _DisplayablePipeLine(this);
        }

        public TDefinition _getDefinition()
        {
            return _definition;
        }

        IPlotDefinition IPlotView._getDefinition()
        {
            return _definition;
        }

        /// <summary>
        /// Stops at the first selected point view; filtered point views count too, unlike in
        /// _getAdornerSelectingViews.
        /// </summary>
        public virtual bool _hasSelectedPointView()
        {
            foreach (var pointView in this._getPointViews())
            {
                if (pointView._isSelected())
                {
                    return true;
                }
            }

            return false;
        }

        protected virtual string _createIdentityContent()
        {
            // The plot's position among the layout view's plot views is appended, so two plots
            // with the same data model type still hash different content; for example, type T at
            // index 1 hashes "T1".
            var index = _getLayoutView()._findAllPlotViews().indexOf(this).toString();
            var content = _getPlotDefinition()._getDataModelType() + index;
            return _Utility._hashCode("" + content);
        }

        protected virtual void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            // Only "PointRule" rules are handled here, by passing the rule to every point view;
            // any other rule type does nothing unless a subclass overrides this method.
            if (rule._option.type == "PointRule")
            {
                _traversePointView<ITraverseContext>((v, ctx) => { v._applyConditionFormattingRule(rule); }, null);
            }
        }

        /// <summary>
        /// Runs once per point view, after every rule has been applied.
        /// </summary>
        protected virtual void _afterApplyConditionFormattingRules()
        {
            _traversePointView<ITraverseContext>((v, ctx) => { v._afterApplyConditionFormattingRules(); }, null);
        }

        public IRectangle _rectangle()
        {
            return this._rectangleValue;
        }

        protected void _updateRectangle(IRectangle value)
        {
            this._rectangleValue = value;
        }

        /// <summary>
        /// Only forwards to _layoutContent; an override of _layoutContent that skips the base call
        /// leaves _rectangle at the read-only default.
        /// </summary>
        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _layoutContent(render, rectangle, context);
        }

        public IPlotAreaView _plotAreaView()
        {
            return _getLayoutView()._getPlotAreaView();
        }

        public IPlotListView _plotListView()
        {
            // Looks up the coordinate system view that matches this plot's coordinate system
            // definition and returns its plot list view.
            return _getLayoutView()._coordinateSystemView(this._definition.coordinateSystemDefinition)._getPlotListView();
        }

        public List<IPointView> _filterPointViews()
        {
            var pointViews = this._getPointViews();
            // Returns a new list of the point views whose _isFiltered() is false.
            return pointViews.filter(v => v._isFiltered() == false);
        }

        /// <summary>
        /// Collects point views that are unfiltered, selected and visible, in point order, into a
        /// new list on each call.
        /// </summary>
        public virtual List<IAdornerSelectingView> _getAdornerSelectingViews()
        {
            var selectPoints = new List<IAdornerSelectingView>();
            foreach (var pointView in this._filterPointViews())
            {
                if (pointView._isSelected())
                {
                    if (pointView._isVisible())
                    {
                        selectPoints.push(pointView);
                    }
                }
            }

            return selectPoints;
        }

        public virtual IPlotConfigTooltipOption _dataPointTooltipOption()
        {
            var tooltipOptions = this._definition._plotConfigOption.tooltip;
            if (tooltipOptions == null || tooltipOptions.Count == 0)
            {
                return null;
            }

            foreach (var option in tooltipOptions)
            {
                if (option == null)
                {
                    continue;
                }

                if (option.scope != null)
                {
                    if (option.scope != "" && option.scope != "@data")
                    {
                        continue;
                    }
                }
                return option;
            }

            return null;
        }

        protected override string _getClassName()
        {
            return "PlotView";
        }

        /// <summary>
        /// Empty hook between _beforeAttachCoordinateSystem and _afterAttachCoordinateSystem;
        /// subclasses connect the plot to its axes here.
        /// </summary>
        protected virtual void _attachCoordinateSystem(List<IAxisOption> axisOptions)
        {
        }

        /// <summary>
        /// Point layout lists are laid out first, skipping point views that have none, and only
        /// then do the coordinate-system hooks run, so the hooks see laid-out data.
        /// </summary>
        public virtual void _layoutData()
        {
            this._traversePointView<ITraverseContext>((pv, _) =>
            {
                if (pv._pointLayoutListView() != null)
                {
                    pv._pointLayoutListView()._layoutData();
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
        /// Formatting rules are applied only after the coordinate system is attached. The traversal
        /// that follows builds the overlay and label container views on first use, so they are
        /// created at this point if nothing asked for them earlier.
        /// </summary>
        protected virtual void _afterAttachCoordinateSystem()
        {
            _applyConditionFormattingRules();
            this._traverseAdditionView<ITraverseContext>((v, _) => { v.useData(); }, null);
        }

        public virtual IDataLabelsRender _getDataLabelsRender()
        {
            return new _DataLabelsRender();
        }

        protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _updateRectangle(rectangle);
        }

        /// <summary>
        /// Base drawing happens first, so whatever the pipeline has queued is drawn after it.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            base._drawView(render, context);
            _displayablePipeLine._flush(render, context);
        }

        /// <summary>
        /// The condition string is turned into a rule once, using the definition's plugins, and
        /// then evaluated against every point view, filtered ones included; matches are returned in
        /// point order in a new list.
        /// </summary>
        public virtual List<IPointView> _query(string condition)
        {
            PluginCollection plugins = _definition._pluginCollection;
            List<IPointView> results = default;
            var rule = new _VectorConditionalRule(condition, plugins);
            results = new List<IPointView>();
            this._traversePointView<ITraverseContext>((pointView, _) =>
            {
                if (rule.evaluate(pointView))
                {
                    results.push(pointView);
                }
            }, null);
            return results;
        }

        /// <summary>
        /// For each non-null option the built-in builder collection is tried first. If it returns
        /// null, "PointRule" and "SeriesRule" fall back to the point and series rule types, and any
        /// other type is dropped. The rules keep the order of the options.
        /// </summary>
        protected virtual List<IConditionalFormattingRule> _createConditionFormattingRules(List<IRuleOption> ruleOptions)
        {
            if (ruleOptions == null || ruleOptions.Count == 0)
            {
                return new List<IConditionalFormattingRule>();
            }

            var rules = new List<IConditionalFormattingRule>();

            foreach (var option in ruleOptions)
            {
                if (option == null)
                {
                    continue;
                }

                IConditionalFormattingRule rule = _BuildInConditionalFormattingRuleBuilderCollection.
                    _defaultBuildInConditionalFormattingRuleBuilders().
                    _conditionalFormattingRule(option, _definition._plotConfigOption.plugins, _definition._pluginCollection);

                if (rule != null)
                {
                    rules.push(rule);
                    continue;
                }

                if (option.type == "PointRule")
                {
                    rules.push(new _PointConditionalFormattingRule(option, _definition._plotConfigOption.plugins, _definition._pluginCollection));
                    continue;
                }

                if (option.type == "SeriesRule")
                {
                    rules.push(new _SeriesConditionalFormattingRule(option, _definition._plotConfigOption.plugins, _definition._pluginCollection));
                    continue;
                }
            }

            return rules;
        }

        /// <summary>
        /// Asks each overlay view to build its item views, creating the overlay views first if they
        /// do not exist yet.
        /// </summary>
        public void _generateOverlays()
        {
            foreach (var view in _getOverlayViews())
            {
                view._buildOverlayItemViews();
            }
        }

        /// <summary>
        /// Built once from the cached overlay and label container lists, overlays first; addition
        /// views are therefore traversed in that order.
        /// </summary>
        private List<IPlotAdditionView> _getAllAdditionViews()
        {
            if (_allAdornerViews == null)
            {
                _allAdornerViews = new List<IPlotAdditionView>();
                _allAdornerViews.push(_getOverlayViews().toArray());
                _allAdornerViews.push(this._getDataLabelContainerViews().toArray());
            }

            return _allAdornerViews;
        }

        /// <summary>
        /// One view per overlay definition, in definition order; definitions that are null or that
        /// build no view are left out.
        /// </summary>
        public List<IOverlayView> _getOverlayViews()
        {
            if (_overlayViews == null)
            {
                _overlayViews = new List<IOverlayView>();

                foreach (var overlayDefinition in _definition._overlayDefinitions())
                {
                    var view = this._createOverlayView(overlayDefinition);
                    if (view != null)
                    {
                        _overlayViews.push(view);
                    }
                }
            }

            return _overlayViews;
        }

        private List<IDataLabelContainerView> _getDataLabelContainerViews()
        {
            if (_dataLabelContainerViews == null)
            {
                _dataLabelContainerViews = new List<IDataLabelContainerView>();

                foreach (var definition in _definition._dataLabelDefinitions())
                {
                    // A null view from a null definition or a build that returns nothing is not
                    // added, so the list holds only real containers.
                    IDataLabelContainerView view = this._createDataLabelContainerView(definition);
                    if (view != null)
                    {
                        _dataLabelContainerViews.push(view);
                    }
                }
            }

            return _dataLabelContainerViews;
        }

        /// <summary>
        /// Virtual so a subclass can build its containers differently; a null definition yields
        /// null, which the caller drops.
        /// </summary>
        protected virtual IDataLabelContainerView _createDataLabelContainerView(IDataLabelDefinition definition)
        {
            if (definition != null)
            {
                return definition._buildLabelContainerView(this);
            }

            return null;
        }

        private IOverlayView _createOverlayView(IOverlayDefinition definition)
        {
            if (definition != null)
            {
                return definition._buildOverlayView(this);
            }

            return null;
        }

        /// <summary>
        /// Resolved from the owner on every access, not cached.
        /// </summary>
        public IViewModel parent
        {
            get
            {
                return _ViewUtility._findViewModel(this._owner);
            }
        }

        public IPlotDataModel data
        {
            get
            {
                // Converted from the raw plot data on every access.
                return _DataModelUtility._toPlotDataModel(this._data);
            }
        }

        /// <summary>
        /// Built on every access from the current point views; views that do not implement
        /// IPointModel are mapped to null and then filtered out.
        /// </summary>
        public List<IPointModel> points
        {
            get
            {
                var pointViews = _getPointViews();

                var points = pointViews.map(pv =>
                {
                    if (!(pv is IPointModel point))
                    {
                        return null;
                    }

                    return point;
                });
                return points.filter(p => p != null);
            }
        }

        [System.Obsolete("The \"items\" has been deprecated.")]
        public List<object> items
        {
            get
            {
                // Returns the items of the data slices held by this plot's data.
                return this._data._dataSlices._getItems();
            }
        }

        public IPlotOption option
        {
            get
            {
                return this._definition._plotOption;
            }
        }

        /// <summary>
        /// Each overlay view is converted to a model on every access; views that produce no model
        /// are dropped.
        /// </summary>
        public List<IOverlayModel> overlays
        {
            get
            {
                var views = _getOverlayViews();
                var models = views.map(overlayView => _OverlayViewModelUtility._toOverlayModel(overlayView));
                return models.filter(overlayModel => overlayModel != null);
            }
        }

        public string name
        {
            get
            {
                // The plot's name is the definition's type string.
                return this._definition._getType();
            }
        }

        public ElementType type
        {
            get
            {
                return ElementType.Plot;
            }
        }

        public IColorIterator _colorIterator
        {
            get
            {
                return this._colorIteratorValue;
            }
            private set
            {
                this._colorIteratorValue = value;
            }
        }

        public TDefinition _definition
        {
            get
            {
                return this._definitionValue;
            }
            private set
            {
                this._definitionValue = value;
            }
        }

        public IPlotDefinition _getPlotDefinition()
        {
            return this._definition;
        }

        public IDataLabelDefinition _getDataLabelDefinitionForPointView()
        {
            if (!this._dataLabelDefinitionForPointViewComputed)
            {
                this._dataLabelDefinitionForPointViewComputed = true;
                foreach (var labelDef in this._definition._dataLabelDefinitions())
                {
                    string scope = labelDef._getDataLabelOption().scope;
                    // no scope is the data points' scope, as the plot definition reads it
                    if (scope != null && scope != "" && scope != "@data")
                    {
                        continue;
                    }
                    this._dataLabelDefinitionForPointView = labelDef;
                    break;
                }
            }

            return this._dataLabelDefinitionForPointView;
        }

        public IDataLabelOption _getDataLabelOptionForPointView()
        {
            var def = _getDataLabelDefinitionForPointView();
            if (def != null)
            {
                return def._getDataLabelOption();
            }
            return null;
        }

        public IPlotListLayoutView _getLayoutView()
        {
            return this._owner;
        }

        /// <summary>
        /// Cancellation is checked before each callback, so a callback that sets _cancel stops the
        /// walk before the next point view; a null context never cancels.
        /// </summary>
        public virtual void _traversePointView<TContext>(ITraverseCallbackWithContext<IPointView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            foreach (var v in _getPointViews())
            {
                if (context != null && context._cancel)
                {
                    return;
                }

                callback(v, context);
            }
        }

        /// <summary>
        /// Same cancellation rule as _traversePointView, over overlays followed by data label
        /// containers.
        /// </summary>
        public void _traverseAdditionView<TContext>(ITraverseCallbackWithContext<IPlotAdditionView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            foreach (var v in this._getAllAdditionViews())
            {
                if (context != null && context._cancel)
                {
                    return;
                }

                callback(v, context);
            }
        }

        public void _traverseOverlayView<TContext>(ITraverseCallbackWithContext<IOverlayView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            foreach (var v in _getOverlayViews())
            {
                if (context != null && context._cancel)
                {
                    return;
                }

                callback(v, context);
            }
        }

        public void _traverseDataLabelContainerView<TContext>(ITraverseCallbackWithContext<IDataLabelContainerView, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            foreach (var v in this._getDataLabelContainerViews())
            {
                if (context != null && context._cancel)
                {
                    return;
                }

                callback(v, context);
            }
        }


        /// <summary>
        /// Unlike the other traversals, _cancel is checked after each container or overlay has
        /// traversed its labels, so a cancel raised inside one stops the outer loop too. Overlays
        /// that do not implement IWithLabelViewTraversal are skipped.
        /// </summary>
        public virtual void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            //first _traverseDataLabelContainerView
            foreach (var v in this._getDataLabelContainerViews())
            {
                v._traverseLabelView(callback, context);

                if (context != null && context._cancel)
                {
                    return;
                }
            }

            //then overlay
            foreach (var overlayView in _getOverlayViews())
            {
                if (!(overlayView is IWithLabelViewTraversal))
                {
                    continue;
                }
                (overlayView as IWithLabelViewTraversal)._traverseLabelView(callback, context);

                if (context != null && context._cancel)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Every rule is applied in creation order, and then the after hook runs once, even when
        /// there are no rules.
        /// </summary>
        public void _applyConditionFormattingRules()
        {
            foreach (var rule in this._allConditionFormattingRules)
            {
                _applyConditionFormattingRule(rule);
            }

            _afterApplyConditionFormattingRules();
        }

        public abstract List<IPointView> _getPointViews();

        public ICoordinateSystemView _coordinateSystemView()
        {
            return _plotListView()._getCoordinateSystemView();
        }

        public IDataPointStyleOption _getDataPointStyleOption()
        {
            return _definition._plotConfigOption.style;
        }

        /// <summary>
        /// Built on first use; when both sources are null the result is null and is rebuilt on each
        /// later call.
        /// </summary>
        public ISelectionStyleOption _getSelectedStyleOption()
        {
            if (this._selectedStyleOption == null)
            {
                this._selectedStyleOption = this._buildSelectedStyleOption();
            }
            return this._selectedStyleOption;
        }

        /// <summary>
        /// When both the plot area and the plot define a selected style, a new option is filled
        /// with the plot-area values first and the plot values second. When only one exists, that
        /// same instance is returned rather than a merged copy.
        /// </summary>
        protected ISelectionStyleOption _buildSelectedStyleOption()
        {
            var plotAreaStyle = _getLayoutView()._getPlotAreaView()._getDvView()._getSelectedStyleOption();
            var plotStyle = _definition._plotConfigOption.selectedStyle;

            if (plotAreaStyle != null && plotStyle != null)
            {
                var option = new _SelectionStyleOption();
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(option, plotAreaStyle);
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(option, plotStyle);
                return option;
            }

            if (plotAreaStyle != null)
            {
                return plotAreaStyle;
            }

            if (plotStyle != null)
            {
                return plotStyle;
            }

            return null;
        }

        public ISelectionStyleOption _getUnselectedStyleOption()
        {
            if (this._unselectedStyleOption == null)
            {
                this._unselectedStyleOption = this._buildUnselectedStyleOption();
            }
            return this._unselectedStyleOption;
        }

        /// <summary>
        /// Same merge order and fallbacks as _buildSelectedStyleOption, using the unselected styles
        /// of the plot area and the plot.
        /// </summary>
        protected ISelectionStyleOption _buildUnselectedStyleOption()
        {
            var plotAreaStyle = _getLayoutView()._getPlotAreaView()._getDvView()._getUnselectedStyleOption();
            var plotStyle = _definition._plotConfigOption.unselectedStyle;

            if (plotAreaStyle != null && plotStyle != null)
            {
                var option = new _SelectionStyleOption();
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(option, plotAreaStyle);
                _DataPointStyleOptionExtension._mergeSelectionStyleOption(option, plotStyle);
                return option;
            }

            if (plotAreaStyle != null)
            {
                return plotAreaStyle;
            }

            if (plotStyle != null)
            {
                return plotStyle;
            }

            return null;
        }


        public IDataPointStyleOption _getHoverStyleOption()
        {
            return this._definition._plotConfigOption.hoverStyle;
        }

        /// <summary>
        /// No hit by default; subclasses that can be hit override this.
        /// </summary>
        public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }

        public abstract bool _hasSelection();

        public abstract void _draw(IRender render, IRenderContext context);

        /// <summary>
        /// Always false here, as are both _cutOff and _contains(double, double).
        /// </summary>
        public bool _contains(IPoint point)
        {
            return false;
        }

        /// <summary>
        /// Answers with this view for the four listed interface names and defers any other name to
        /// the base view.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IPlotModel" ||
                name == "IViewWithHitTest" ||
                name == "IViewWithHasSelection" ||
                name == "IWithLabelViewTraversal")
            {
                return this;
            }
            return base.queryInterface(name);
        }

        /// <summary>
        /// The id joins the layout view's id with the hashed type-and-index content. Because it is
        /// cached on the first call, a later change in the plot's position does not change the id.
        /// </summary>
        public string _id()
        {
            if (this._identiy == null)
            {
                this._identiy = this._getLayoutView()._id() + _createIdentityContent();
            }
            return this._identiy;
        }

        public bool _cutOff()
        {
            return false;
        }

        public bool _contains(double x, double y)
        {
            return false;
        }
    }
}
