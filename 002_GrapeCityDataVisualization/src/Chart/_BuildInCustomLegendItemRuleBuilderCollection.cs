/*
 * Keeps one shared, lazily created collection of legend-item rule builders and turns a rule type
 * into a concrete legend rule. Plugins reach it through _convert, which keeps only those that
 * implement the builder interface. _rule asks each builder yielded by _objects(options,
 * pluginCollection) in turn and returns the first non-null rule, so that order decides which
 * builder wins.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public class _BuildInCustomLegendItemRuleBuilderCollection : _BuildInObjectCollection<ICustomLegendItemRuleBuilder>
    {
        private static _BuildInCustomLegendItemRuleBuilderCollection _default;

        public const string _pluginType = "LegendItemRule";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one default collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInCustomLegendItemRuleBuilderCollection _defaultBuildInCustomLegendItemRuleBuilders()
        {
            if (_default == null)
            {
                // The default starts with an empty builder list; its builders come through the
                // plugin type given here.
                _default = new _BuildInCustomLegendItemRuleBuilderCollection(new List<ICustomLegendItemRuleBuilder>(), _pluginType);
            }

            return _default;
        }

        public _BuildInCustomLegendItemRuleBuilderCollection(List<ICustomLegendItemRuleBuilder> objects, string type):base(objects, type)
        {

        }

        /// <summary>
        /// Plugins that do not implement the builder interface give null.
        /// </summary>
        protected override ICustomLegendItemRuleBuilder _convert(IPlugin plugin)
        {
            if (plugin is ICustomLegendItemRuleBuilder)
            {
                return plugin as ICustomLegendItemRuleBuilder;
            }

            return null;
        }

        public ICustomLegendItemRule _rule(IPlotDefinition plotDefinition, string type,List<IConfigPluginOption> options,
            PluginCollection pluginCollection = null)
        {
            foreach (var item in _objects(options, pluginCollection))
            {
                var builder = item.item;
                var rule= builder.buildRule(plotDefinition, type);

                // A builder that does not handle the type returns null, and the search moves on;
                // if none match, the result is null.
                if (rule != null)
                {
                    return rule;
                }
            }

            return null;
        }
    }
}
