// Copies kept out of the build, moved unchanged from Legend_Waterfall_CustomLegendItemRuleBuilder.cs: the built copies stand in other files.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public class _BuildInCustomLegendItemRuleBuilderCollection : _BuildInObjectCollection<ICustomLegendItemRuleBuilder> {
        /// <summary>
        /// Lazily created shared instance handed out by
        /// _defaultBuildInCustomLegendItemRuleBuilders; it stays null until that method is first
        /// called.
        /// </summary>
        private static _BuildInCustomLegendItemRuleBuilderCollection _defaultCollection;
        public const string _pluginType = "LegendItemRule";

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls still
        /// create only one default collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInCustomLegendItemRuleBuilderCollection _defaultBuildInCustomLegendItemRuleBuilders() {
            if (_defaultCollection is null)
                _defaultCollection = new _BuildInCustomLegendItemRuleBuilderCollection(new List<ICustomLegendItemRuleBuilder>(), _pluginType);
            return _defaultCollection;
        }

        public _BuildInCustomLegendItemRuleBuilderCollection(List<ICustomLegendItemRuleBuilder> objects, string type) : base(objects, type) {
        }

        /// <summary>
        /// Accepts a plugin only when it implements ICustomLegendItemRuleBuilder; any other plugin
        /// maps to null.
        /// </summary>
        protected override ICustomLegendItemRuleBuilder _convert(IPlugin plugin) {
            if (plugin is ICustomLegendItemRuleBuilder)
                return plugin as ICustomLegendItemRuleBuilder;
            return null;
        }

        /// <summary>
        /// Asks each builder yielded by _objects in turn and returns the first non-null rule, so an
        /// earlier builder wins over later ones; returns null when no builder answers for this plot
        /// and type.
        /// </summary>
        public ICustomLegendItemRule _rule(IPlotDefinition plotDefinition, string type, List<IConfigPluginOption> options, PluginCollection pluginCollection = null) {
            foreach (var info in _objects(options, pluginCollection)) {
                var rule = info.item.buildRule(plotDefinition, type);
                if (!(rule is null)) {
                    return rule;
                }
            }
            return null;
        }
    }
}
