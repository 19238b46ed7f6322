/*
 * Legend item identified by a values name and an optional key. Together they form its data-point
 * key, and the values name alone is its default sort value.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemizedValuesNameLegendItem : _BaseDataPointLegendItemDataModel
    {
        private readonly string _keyValue; 
        private readonly string _valuesNameValue;
        public _ItemizedValuesNameLegendItem(IItemizedLegendDataModel legend, string valuesName, string key, string title, IStringFormatting stringFormatting) : base(legend, title, stringFormatting)
        {
            this._valuesNameValue = valuesName;
            this._keyValue = key;
        }
        public string _valuesName()
        {
            return this._valuesNameValue;
        }
        public string _key()
        {
            return this._keyValue;
        } 
        public override DataValueType _dataPointKey()
        {
            return _generateKey(_valuesNameValue, _keyValue);
        }
        /// <summary>
        /// A null key gives the values name alone; otherwise the two are joined with "#", so
        /// "Sales" and "East" give "Sales#East".
        /// </summary>
        public static DataValueType _generateKey(string valuesName, string key)
        {
            if (key == null)
            {
                return valuesName;
            }
            return valuesName + "#" + key;
        }
        /// <summary>
        /// Items sort by values name only, so items that share a name but have different keys get
        /// equal sort values.
        /// </summary>
        protected override DataValueType _getDefaultSortValue()
        {
            return _valuesName();
        }

    }
}
