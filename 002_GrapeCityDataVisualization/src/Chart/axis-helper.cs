/*
 * Holds two axis helpers. One is a category model that presents category value views as value
 * models. The other is a runner for axis-label conditional formatting. The runner reads rule
 * options from the axis definition and builds each rule through the shared built-in rule builder
 * collection, using the coordinate system's plugin collection. Only after every rule is built does
 * it apply the rules of type "axisCF" to each label view of the axis.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisCategoryModel : IAxisCategoryModel, IQueryInterface
    {
        private readonly List<ICategoryValueView> _categoryValueViews;

        public _AxisCategoryModel(List<ICategoryValueView> categoryValues)
        {
            this._categoryValueViews = categoryValues;
        }

        public List<ICategoryValueModel> categoryValues
        {
            get
            {
                // Each view maps to null unless it implements IAxisCategoryModel; otherwise it is
                // cast with as to ICategoryValueModel. The result has the same length as the view
                // list.
                return this._categoryValueViews.map(view => !(view is IAxisCategoryModel) ? null : view as ICategoryValueModel);
            }
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }

    public class _AxisConditionalFormattingRuleRunner
    {
        public void _apply(IAxisView axisView)
        {
            var rules = this._createAxisLabelConditionalFormattingRules(axisView, axisView._getDefinition()._option.rules);

            this._applyAxisLabelConditionFormattingRules(axisView, rules);
        }

        protected void _applyAxisLabelConditionFormattingRules(IAxisView axisView, List<IConditionalFormattingRule> rules)
        {
            foreach (var rule in rules)
            {
                // Rules of any other type are skipped. Label views are fetched again for each
                // matching rule.
                if (rule._option.type == "axisCF")
                {
                    var axisLabelViews = axisView._labelViews();

                    foreach (var axisLabelView in axisLabelViews)
                    {
                        axisLabelView._applyConditionFormattingRule(rule);
                    }
                }
            }
        }

        protected List<IConditionalFormattingRule> _createAxisLabelConditionalFormattingRules(IAxisView axisView, List<IRuleOption> ruleOptions)
        {
            PluginCollection pluginCollection = null;
            IConditionalFormattingRule rule = null;
            List<IConditionalFormattingRule> rules = new List<IConditionalFormattingRule>();

            // Null rule options yield an empty list, so _apply still runs but changes no labels.
            if (ruleOptions == null)
                return rules;

            foreach (var ruleOption in ruleOptions)
            {
                // Null entries are skipped, and a rule that no builder can create is dropped.
                if (ruleOption != null)
                {
                    // Each rule gets a new, empty plugin option list.
                    List<IConfigPluginOption> options = new List<IConfigPluginOption>();

                    pluginCollection = axisView._getCoordinateSystemView()._getCoordinateSystemDefinition()._pluginCollection;

                    rule = _BuildInConditionalFormattingRuleBuilderCollection._defaultBuildInConditionalFormattingRuleBuilders()._conditionalFormattingRule(ruleOption, options, pluginCollection);

                    if (rule != null)
                    {
                        rules.push(rule);
                    }
                }
            }

            return rules;
        }
    }
}
