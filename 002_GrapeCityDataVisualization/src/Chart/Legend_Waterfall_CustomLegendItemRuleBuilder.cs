using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public class _CustomItemizedValuePointLegendItem : _BaseDataPointLegendItemDataModel {
        private string _key;
        public string key {
            get { return _key; }
            set { _key = value; }
        }

        private ICustomLegendItemRule _rule;
        public ICustomLegendItemRule rule {
            get { return _rule; }
            set { _rule = value; }
        }

        public _CustomItemizedValuePointLegendItem(IItemizedLegendDataModel legend, string title, ICustomLegendItemRule rule, string key, IStringFormatting stringFormatting) : base(legend, title, stringFormatting) {
            this.key = key;
            this.rule = rule;
        }

        public override DataValueType _dataPointKey() {
            return _generateKey(key);
        }

        public static DataValueType _generateKey(string key) {
            return (DataValueType)key;
        }

        protected override DataValueType _getDefaultSortValue() {
            return (DataValueType)key;
        }
    }

    public class _BuildInCustomLegendItemRuleBuilderCollection : _BuildInObjectCollection<ICustomLegendItemRuleBuilder> {
        private static _BuildInCustomLegendItemRuleBuilderCollection _defaultCollection;
        public const string _pluginType = "LegendItemRule";

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInCustomLegendItemRuleBuilderCollection _defaultBuildInCustomLegendItemRuleBuilders() {
            if (_defaultCollection is null)
                _defaultCollection = new _BuildInCustomLegendItemRuleBuilderCollection(new List<ICustomLegendItemRuleBuilder>(), _pluginType);
            return _defaultCollection;
        }

        public _BuildInCustomLegendItemRuleBuilderCollection(List<ICustomLegendItemRuleBuilder> objects, string type) : base(objects, type) {
        }

        protected override ICustomLegendItemRuleBuilder _convert(IPlugin plugin) {
            if (plugin is ICustomLegendItemRuleBuilder)
                return plugin as ICustomLegendItemRuleBuilder;
            return null;
        }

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
