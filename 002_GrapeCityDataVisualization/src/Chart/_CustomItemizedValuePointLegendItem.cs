/*
 * A legend entry identified by a plain string key and tied to a custom legend rule. The key serves
 * both as the data-point key and as the default sort value, so entries sort by key unless told
 * otherwise.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CustomItemizedValuePointLegendItem : _BaseDataPointLegendItemDataModel
    {
        public string key { get; set; }

        public ICustomLegendItemRule rule { get; set; }

        public _CustomItemizedValuePointLegendItem(IItemizedLegendDataModel legend, string title, ICustomLegendItemRule rule, string key, IStringFormatting stringFormatting)
            : base(legend, title, stringFormatting)
        {
            this.key = key;
            this.rule = rule;
        }

        public override DataValueType _dataPointKey()
        {
            return _generateKey(key);
        }

        /// <summary>
        /// Returns the string itself as a DataValueType, so the same key always gives the same
        /// data-point key.
        /// </summary>
        public static DataValueType _generateKey(string key)
        {
            return key;
        }

        protected override DataValueType _getDefaultSortValue()
        {
            return key;
        }
    }
}
