/*
 * Builds one grouping key from several data fields. It reads each field's value from the item in
 * the given field order and joins the values into a single string with no separator.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQueryMultiGroupingKeyBuilder : IItemsGroupingKeyBuilder<DataValueType>
    {
        List<IDataFieldDefinition> _dataFieldDefinitions;

        public _ItemsQueryMultiGroupingKeyBuilder(List<IDataFieldDefinition> dataFieldDefinitions)
        {
            this._dataFieldDefinitions = dataFieldDefinitions;
        }

        public DataValueType _buildGroupingKey(object item)
        {
            List<DataValueType> keys = new List<DataValueType>();
            foreach (IDataFieldDefinition dataFieldDefinition in this._dataFieldDefinitions)
            {
                DataValueType key = _DataFieldExtension._toValue(dataFieldDefinition._getDataField(), item);
                keys.push(key);
            }
            // For the values "A" and 5 the key is "A5", so the field order changes the key.
            return keys.join("");
        }
    }
}
