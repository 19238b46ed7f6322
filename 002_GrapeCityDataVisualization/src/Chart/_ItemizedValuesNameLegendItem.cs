/*
 * Legend item identified by a values name and an optional key. Both parts build its data point
 * key, while the default sort value uses only the values name.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [Hidden]
    public class _ItemizedValuesNameLegendItem : _BaseDataPointLegendItemDataModel
    {
        private readonly string _key0;
        private readonly string _valuesName0;

        public string _valuesName()
        {
            return this._valuesName0;
        }

        public string _key()
        {
            return this._key0;
        }

        /// <summary>
        /// With a null key the values name alone is the key. Otherwise the two are joined with
        /// "||", so "Sales" and "East" give "Sales||East".
        /// </summary>
        public static DataValueType _generateKey(string valuesName, string key)
        {
            if (key == null)
            {
                return (DataValueType)valuesName;
            }
            return (DataValueType)(valuesName + "||" + key);
        }

        public override DataValueType _dataPointKey()
        {
            return _ItemizedValuesNameLegendItem._generateKey(this._valuesName0, this._key0);
        }

        /// <summary>
        /// The default sort uses only the values name, so items with the same name and different
        /// keys sort as equal.
        /// </summary>
        protected override DataValueType _getDefaultSortValue()
        {
            return (DataValueType)this._valuesName();
        }
    }

}
