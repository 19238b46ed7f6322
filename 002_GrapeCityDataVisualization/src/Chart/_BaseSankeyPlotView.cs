/*
 * Base view for sankey plots that holds lists of node views, flow views and a combined list of
 * visual views, and forwards plot-level work to them. Conditional formatting rules are built from
 * options, falling back to sankey flow or node rules when the built-in builders return nothing.
 * Each rule is then applied to node or flow views by its type, followed by a final pass over both
 * kinds. Drawing sorts the visual views with the definition's comparer and renders them in that
 * order, and hit testing walks the same list backwards. Subclasses supply traversal and the sankey
 * definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// 桑基图的视图类。该类可以自定义桑基图的任意展现方式，但是桑基图需要使用Node视图和Flow视图来渲染桑基图。
    /// </summary>
    public abstract class _BaseSankeyPlotView<TOwnerView, TDefinition, TData, TNodeView, TFlowView> : _BasePlotView<TOwnerView, TDefinition, TData>, ISankeyPlotView
            where TOwnerView : class, IPlotListLayoutView
            where TDefinition : class, ISankeyPlotDefinition
            where TData : class, ISankeyPlotData
            where TNodeView : class, ISankeyNodeView
            where TFlowView : class, ISankeyFlowView


    {
        /// <summary>
        /// Created once in the constructor and never reassigned, so subclasses share one builder
        /// per plot view.
        /// </summary>
        protected readonly ISankeyNodeStyleBuilder _sankeyNodeStyleBuilder;

        public _BaseSankeyPlotView(TOwnerView ownerView, TDefinition definition, TData plotData)
            : base(ownerView, definition, plotData)
        {
            this._sankeyNodeStyleBuilder = new _SankeyNodeStyleBuilder(null);

        }

        public List<TFlowView> _flowViews { get; private set; } = new List<TFlowView>();
        public List<TNodeView> _nodeViews { get; private set; } = new List<TNodeView>();

        /// <summary>
        /// Holds every view that is drawn or hit tested; _draw reorders it, so its order after a
        /// draw follows the definition's comparer.
        /// </summary>
        public List<IModelView> _visualViews { get; private set; } = new List<IModelView>();

        protected override void _applyConditionFormattingRule(IConditionalFormattingRule rule)
        {
            // Rules of type "sankeyNode" reach only node views, while "sankeyFlow" and "sankey"
            // reach only flow views; any other type is ignored here.
            if (rule._option.type == "sankeyNode")
            {
                this._traverseNodeView<ITraverseContext>((nodeView, context) =>
                {
                    nodeView._applyConditionFormattingRule(rule);
                }, null);
            }
            else if (rule._option.type == "sankeyFlow" || rule._option.type == "sankey")
            {
                this._traverseFlowView<ITraverseContext>((flowView, context) =>
                {
                    flowView._applyConditionFormattingRule(rule);
                }, null);
            }
        }
        protected override void _afterApplyConditionFormattingRules()
        {
            // Runs once after all rules are applied, visiting node views before flow views.
            this._traverseNodeView<ITraverseContext>((nodeView, context) =>
            {
                nodeView._afterApplyConditionFormattingRules();
            }, null);
            this._traverseFlowView<ITraverseContext>((flowView, context) =>
            {
                flowView._afterApplyConditionFormattingRules();
            }, null);
        }

        protected override List<IConditionalFormattingRule> _createConditionFormattingRules(List<IRuleOption> ruleOptions)
        {
            // A null or empty option list yields a new empty list rather than null.
            if (ruleOptions == null || ruleOptions.Count == 0)
            {
                return new List<IConditionalFormattingRule>();
            }
            List<IConditionalFormattingRule> list = new List<IConditionalFormattingRule>();
            foreach (var ruleOption in ruleOptions)
            {
                // Null entries in the option list are skipped without error.
                if (ruleOption != null)
                {
                    // The built-in builders are tried first, and a rule they return is used even
                    // when its type is one of the sankey types.
                    IConditionalFormattingRule rule = _BuildInConditionalFormattingRuleBuilderCollection._defaultBuildInConditionalFormattingRuleBuilders()._conditionalFormattingRule(ruleOption, this._definition._plotConfigOption.plugins, this._definition._pluginCollection);
                    if (rule != null)
                    {
                        list.push(rule);
                    }
                    else if (ruleOption.type == "sankeyFlow" || ruleOption.type == "sankey")
                    {
                        // Reached only when no built-in rule matched; both "sankeyFlow" and
                        // "sankey" become flow rules, and unmatched options of other types produce
                        // no rule.
                        list.push(new _SankeyFlowConditionalFormattingRule(ruleOption, this._definition._plotConfigOption.plugins, this._definition._pluginCollection));
                    }
                    else if (ruleOption.type == "sankeyNode")
                    {
                        list.push(new _SankeyNodeConditionalFormattingRule(ruleOption, this._definition._plotConfigOption.plugins, this._definition._pluginCollection));
                    }
                }
            }
            return list;
        }

        public override IHitTestResult? _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult>? prediction)
        {
            // Views on a different z-level are never hit.
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            // Walking from the end means that, after a draw has sorted the list, the view painted
            // last (on top) is tested first.
            for (int i = _visualViews.Count - 1; i >= 0; i--)
            {
                var result = _visualViews[i]._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        public override IPlotConfigTooltipOption? _dataPointTooltipOption()
        {
            // The tooltip comes from the flow tooltip option, which fits _getPointViews exposing
            // flows as the data points.
            return _getSankeyPlotDefinition()._getFlowTooltipOption();
        }

        public override List<IAdornerSelectingView> _getAdornerSelectingViews()
        {
            List<IAdornerSelectingView> adornerSelectingViews = new List<IAdornerSelectingView>();
            // Node views are collected before flow views, and only those that are both selected
            // and visible are kept.
            foreach (TNodeView nodeView in this._nodeViews)
            {
                if (nodeView._isSelected() && nodeView._isVisible())
                {
                    adornerSelectingViews.push((IAdornerSelectingView)nodeView);
                }
            }
            foreach (TFlowView flowView in this._flowViews)
            {
                if (flowView._isSelected() && flowView._isVisible())
                {
                    adornerSelectingViews.push((IAdornerSelectingView)flowView);
                }
            }
            return adornerSelectingViews;
        }

        protected override IDataLabelContainerView? _createDataLabelContainerView(IDataLabelDefinition? definition)
        {
            var labelOption = this._definition._getNodeTextOption();
            // The default is changed only when the node text option is the same object the label
            // definition uses; if labelOption is null, definition is never dereferenced.
            if (labelOption != null && ReferenceEquals(labelOption, definition!._getDataLabelOption()))
            {
                if (labelOption.overlappingLabels == OverlappingLabels.undefined)
                {
                    // This writes to the shared option object, so the Allow default persists for
                    // later reads.
                    labelOption.overlappingLabels = OverlappingLabels.Allow;
                }
            }
            return base._createDataLabelContainerView(definition);
        }

        private double _compareVisualViews(IModelView left, IModelView right)
        {
            return this._getSankeyPlotDefinition()!._visualViewOrderComparer!._compare(left, right);
        }

        public override void _draw(IRender render, IRenderContext context)
        {
            // Sorting right before rendering lets the comparer decide paint order, with later
            // items drawn over earlier ones.
            this._visualViews.sort(new Func<IModelView, IModelView, double>(_compareVisualViews));
            foreach (var item in this._visualViews)
            {
                item!._render(render, context);
            }
        }


        public abstract ISankeyPlotDefinition _getSankeyPlotDefinition();
        public override bool _hasSelection()
        {
            // Only node views are checked, returning true at the first selected one; an empty node
            // list gives false.
            foreach (var nodeView in this._nodeViews)
            {
                if (nodeView._isSelected())
                {
                    return true;
                }
            }
            return false;
        }

        public override List<IPointView?>? _getPointViews()
        {
            // Flow views serve as the plot's point views.
            return _flowViews.asArray<IPointView?>();
        }

        /// <summary>
        /// Both properties build new model lists from the current views each time they are read.
        /// </summary>
        public List<ISankeyNodeModel> nodes { get => _nodeViews.map<ISankeyNodeModel, TNodeView>(nodeView => nodeView._toSankeyNodeModel()); }
        public List<ISankeyFlowModel> flows { get => _flowViews.map<ISankeyFlowModel, TFlowView>(flowView => flowView._toSankeyFlowModel()); }

        /// <summary>
        /// Callers in this class pass a null context and ignore it in their callbacks.
        /// </summary>
        public abstract void _traverseNodeView<TContext>(ITraverseCallbackWithContext<ISankeyNodeView, TContext> callback, TContext context) where TContext : ITraverseContext;
        public abstract void _traverseFlowView<TContext>(ITraverseCallbackWithContext<ISankeyFlowView, TContext> callback, TContext context) where TContext : ITraverseContext;
    }
}
