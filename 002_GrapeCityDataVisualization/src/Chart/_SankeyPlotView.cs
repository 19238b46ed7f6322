/*
 * Base view for a Sankey plot that keeps three lists: node views, flow views, and a combined list
 * of visual views used for drawing and hit testing. Conditional formatting rules are built from
 * rule options, then routed by their type string to node or flow views through the abstract
 * traversal methods that subclasses supply, and a final pass notifies node and flow views. Drawing
 * sorts the visual views with the definition's comparer and renders them in that order, and hit
 * testing walks the same list backward so the view drawn last is tested first. Flow views act as
 * the plot's point views and tooltip source, and node and flow views are turned into models each
 * time the model lists are read.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _SankeyPlotView<TOwnerView, TPlotDefinition, TNodeView, TFlowView> : _BasePlotView<TOwnerView, TPlotDefinition, ISankeyPlotData, TFlowView>, ISankeyPlotView where TOwnerView: IPlotListLayoutView where TPlotDefinition: ISankeyPlotDefinition where TNodeView: ISankeyNodeView where TFlowView: ISankeyFlowView
    {
        #region private member
        /// <summary>
        /// Holds the views that are drawn and hit-tested; it is sorted in place on every draw, so
        /// after a draw its order matches rendering order.
        /// </summary>
        private List<IView> visualViews;
        private List<TFlowView> flowViews;
        private List<TNodeView> nodeViews;
        #endregion
        #region protected member
        /// <summary>
        /// Both builders are created once in the constructor and exposed to subclasses; the node
        /// style builder is constructed with a null argument.
        /// </summary>
        protected readonly IPointStyleBuilder _sankeyFlowPointStyleBuilder;
        protected readonly ISankeyNodeStyleBuilder _sankeyNodeStyleBuilder;
        #endregion
        #region public member
        public List<TFlowView> _flowViews
        {
            get {
                return flowViews;
            }
            private set {
                flowViews=value;
            }
        }
        public List<TNodeView> _nodeViews
        {
            get {
                return nodeViews;
            }
            private set {
                nodeViews=value;
            }
        }
        #endregion
        #region protected prototype
        /// <summary>
        /// Routes a rule by its option type: "node" goes to every traversed node view, "flow" or
        /// "flowLink" to every traversed flow view, and any other type is ignored here; the
        /// traversal context is passed as null.
        /// </summary>
        protected override void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            var conditionalFormattingRule=rule;
            if(((bool)(conditionalFormattingRule._option.type=="node")))
            {
                _traverseNodeView<ITraverseContext>(delegate(ISankeyNodeView view,ITraverseContext ctx)
                {
                    view._applyConditionFormattingRule(conditionalFormattingRule);
                },null);
            }
            else if(((bool)(((bool)(conditionalFormattingRule._option.type=="flow"))||((bool)(conditionalFormattingRule._option.type=="flowLink")))))
            {
                _traverseFlowView<ITraverseContext>(delegate(ISankeyFlowView view,ITraverseContext ctx)
                {
                    view._applyConditionFormattingRule(conditionalFormattingRule);
                },null);
            }
        }
        /// <summary>
        /// Node views are all notified before any flow view, each in the order the subclass
        /// traversal visits them.
        /// </summary>
        protected override void _afterApplyConditionFormattingRules()
        {
            _traverseNodeView<ITraverseContext>(delegate(ISankeyNodeView view,ITraverseContext ctx)
            {
                view._afterApplyConditionFormattingRules();
            },null);
            _traverseFlowView<ITraverseContext>(delegate(ISankeyFlowView view,ITraverseContext ctx)
            {
                view._afterApplyConditionFormattingRules();
            },null);
        }
        protected override List<IConditionalFormattingRule> _createConditionFormattingRules(List<IRuleOption> ruleOptions)
        {
            // A null or empty option list yields a fresh empty list rather than null.
            if(((bool)(ruleOptions==(null)))||((bool)(ruleOptions.Count==0)))
            {
                return (new List<IConditionalFormattingRule>());
            }
            var rules=new List<IConditionalFormattingRule>();
            foreach(var ruleOption in ruleOptions)
            {
                // Null entries are skipped without producing a rule.
                if(((bool)(ruleOption!=(null))))
                {
                    // Built-in rule builders are tried first, and only a null result falls back to
                    // the Sankey-specific rules; for example an option of type "flowLink" with no
                    // built-in match becomes a _SankeyFlowConditionalFormattingRule, while an
                    // unmatched option of any other type is dropped.
                    var rule=_BuildInConditionalFormattingRuleBuilderCollection._defaultBuildInConditionalFormattingRuleBuilders()._conditionalFormattingRule(ruleOption,_definition._plotConfigOption.plugins,_definition._pluginCollection);
                    if(((bool)(rule!=(null))))
                    {
                        rules.push((rule));
                    }
                    else
                    {
                        if(((bool)(((bool)(ruleOption.type=="flow"))||((bool)(ruleOption.type=="flowLink")))))
                        {
                            rules.push((new _SankeyFlowConditionalFormattingRule(ruleOption,_definition._plotConfigOption.plugins,_definition._pluginCollection)));
                        }
                        else if(((bool)(ruleOption.type=="node")))
                        {
                            rules.push((new _SankeyNodeConditionalFormattingRule(ruleOption,_definition._plotConfigOption.plugins,_definition._pluginCollection)));
                        }
                    }
                }
            }
            return rules;
        }
        public override IHitTestResult _hitTest(IPoint point,int currentZLevel,IPrediction<IHitTestResult> prediction)
        {
            // A plot on a different z-level than the one being tested never reports a hit.
            if(((bool)(_zLevel!=currentZLevel)))
            {
                return null;
            }
            // Walks from the end because, after _draw has sorted the list, later entries are
            // rendered over earlier ones; the first non-null result is returned, so the topmost
            // view wins.
            for(var i=_visualViews.Count-1;i>=0;i-=1)
            {
                var result=_visualViews.get<IView>(i)._hitTest(point,currentZLevel,prediction);
                if(((bool)(result!=(null))))
                {
                    return result;
                }
            }
            return null;
        }
        #endregion
        #region _IActivitePlotView interface
        public override IPlotConfigTooltipOption _dataPointTooltipOption()
        {
            // Tooltips for data points come from the flow tooltip option, not from any node
            // option.
            return _getSankeyPlotDefinition()._getFlowTooltipOption();
        }
        /// <summary>
        /// Collects views that are both selected and visible, all node views first, then all flow
        /// views.
        /// </summary>
        public override List<IAdornerSelectingView> _getAdornerSelectingViews()
        {
            var views=new List<IAdornerSelectingView>();
            foreach(var node in _nodeViews)
            {
                if(((bool)(node._isSelected())))
                {
                    if(((bool)(node._isVisible())))
                    {
                        views.push(((IAdornerSelectingView)(node)));
                    }
                }
            }
            foreach(var flow in _flowViews)
            {
                if(((bool)(flow._isSelected())))
                {
                    if(((bool)(flow._isVisible())))
                    {
                        views.push(((IAdornerSelectingView)(flow)));
                    }
                }
            }
            return views;
        }
        protected override IDataLabelContainerView _createDataLabelContainerView(IDataLabelDefinition definition)
        {
            var dataLabelOption=_definition._getNodeTextOption();
            // The match is by reference: only when the definition's label option is the very node
            // text option object does an unset overlappingLabels become Hide, and this changes the
            // shared option object itself before the base container is created.
            if(((bool)(((bool)(dataLabelOption!=(null)))&&((bool)(((object)(dataLabelOption)==(object)(definition._getDataLabelOption())))))))
            {
                if(((bool)(dataLabelOption.overlappingLabels==(default(OverlappingLabels)))))
                {
                    dataLabelOption.overlappingLabels=OverlappingLabels.Hide;
                }
            }
            return base._createDataLabelContainerView(definition);
        }
        public override void _draw(IRender render,IRenderContext context)
        {
            // Sorting happens on every draw with the definition's comparer, and because it is in
            // place it also fixes the order _hitTest searches.
            _visualViews.sort<IView>((a,b)=>_getSankeyPlotDefinition()._visualViewOrderComparer._compare(a,b));
            foreach(var view in _visualViews)
            {
                view._render(render,context);
            }
        }
        #endregion
        public abstract ISankeyPlotDefinition _getSankeyPlotDefinition();
        public List<IView> _visualViews
        {
            get {
                return visualViews;
            }
            private set {
                visualViews=value;
            }
        }
        /// <summary>
        /// All three lists start empty and the style builders are fixed here; this class never adds
        /// views itself.
        /// </summary>
        public _SankeyPlotView(TOwnerView layoutView,TPlotDefinition definition,ISankeyPlotData plotData) : base(layoutView,definition,plotData)
        {
            _visualViews=(new List<IView>());
            _flowViews=(new List<TFlowView>());
            _nodeViews=(new List<TNodeView>());
            _sankeyFlowPointStyleBuilder=new _SankeyFlowPointStyleBuilder<ISankeyFlowView>();
            _sankeyNodeStyleBuilder=new _SankeyNodeStyleBuilder(null);
        }
        /// <summary>
        /// Only node views are checked, so a selected flow alone reports no selected point view.
        /// </summary>
        public override bool _hasSelectedPointView()
        {
            foreach(var pointView in _nodeViews)
            {
                if(((bool)(pointView._isSelected())))
                {
                    return true;
                }
            }
            return false;
        }
        public override List<IPointView> _getPointViews()
        {
            // Flow views, not node views, are what this plot exposes as its point views.
            return _flowViews.asArray<IPointView>();
        }
        /// <summary>
        /// Each read maps the current node views to models, so the result reflects the views at the
        /// time of the call.
        /// </summary>
        public List<ISankeyNodeModel> nodes
        {
            get {
                return _nodeViews.map((view)=>view._toSankeyNodeModel());
            }
        }
        public List<ISankeyFlowModel> flows
        {
            get {
                return _flowViews.map((view)=>view._toSankeyFlowModel());
            }
        }
        /// <summary>
        /// Subclasses decide which views are visited and in what order; the callers in this class
        /// always pass a null context.
        /// </summary>
        public abstract void _traverseNodeView<TContext>(ITraverseCallbackWithContext<ISankeyNodeView,TContext> callback,TContext context)where TContext: ITraverseContext;
        public abstract void _traverseFlowView<TContext>(ITraverseCallbackWithContext<ISankeyFlowView,TContext> callback,TContext context)where TContext: ITraverseContext;
    }
}
