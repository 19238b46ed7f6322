/*
 * Holds one shared set of conditional formatting rule builders drawn from plugins of the
 * "ConditionalFormattingRule" type, and turns a rule option into a rule by asking each builder in
 * turn. The base collection supplies the builders through _objects, and _convert keeps only
 * plugins that implement the builder interface. The first builder that returns a non-null rule
 * wins.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInConditionalFormattingRuleBuilderCollection : _BuildInObjectCollection<IConditionalFormattingRuleBuilder>
    {
        public const string _pluginType = "ConditionalFormattingRule";

        static _BuildInConditionalFormattingRuleBuilderCollection _defaultBuildInConditionalFormattingRuleBuilders_instance;
        /// <summary>
        /// Synchronized runs the lazy creation under a lock, so concurrent first calls share one
        /// instance instead of each building its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInConditionalFormattingRuleBuilderCollection _defaultBuildInConditionalFormattingRuleBuilders()
        {
            if (_defaultBuildInConditionalFormattingRuleBuilders_instance == null)
            {
                _defaultBuildInConditionalFormattingRuleBuilders_instance = new _BuildInConditionalFormattingRuleBuilderCollection(new List<IConditionalFormattingRuleBuilder>(), "ConditionalFormattingRule");
            }

            return _defaultBuildInConditionalFormattingRuleBuilders_instance;
        }

        public _BuildInConditionalFormattingRuleBuilderCollection(List<IConditionalFormattingRuleBuilder> objects, string type) : base(objects, type)
        {
        }

        protected override IConditionalFormattingRuleBuilder _convert(IPlugin plugin)
        {
            return (plugin is IConditionalFormattingRuleBuilder) ? plugin as IConditionalFormattingRuleBuilder : null;
        }

        public IConditionalFormattingRule _conditionalFormattingRule(IRuleOption ruleOption, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            // Builders are tried in the order _objects yields them; the result is null when there
            // are none or every builder returns null.
            foreach (var item in _objects(options, pluginCollection))
            {
                var conditionalFormattingRule = item.item.buildConditionalFormattingRule(ruleOption, options, pluginCollection);
                if (conditionalFormattingRule != null)
                {
                    return conditionalFormattingRule;
                }
            }

            return null;
        }

    }
}
