/*
 * A legend item for a waterfall custom rule holds the rule it stands for and a string key. The
 * key, cast to DataValueType, serves as both the item's data-point key and its default sort value,
 * so items are matched and ordered by that key.
 */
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

        /// <summary>
        /// Static, so the same key value can be produced from a string without having an item.
        /// </summary>
        public static DataValueType _generateKey(string key) {
            return (DataValueType)key;
        }

        protected override DataValueType _getDefaultSortValue() {
            return (DataValueType)key;
        }
    }
}
