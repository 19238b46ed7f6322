/*
 * Builds one grouping key from several data fields. It reads each field's value from the item in
 * the order of the definitions and joins all the values into a single value.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQueryMultiGroupingKeyBuilder : IItemsGroupingKeyBuilder<DataValueType>
    {
        private readonly List<IDataFieldDefinition> _dataFieldDefinitions;

        public _ItemsQueryMultiGroupingKeyBuilder(List<IDataFieldDefinition> dataFieldDefinitions)
        {
            _dataFieldDefinitions = dataFieldDefinitions;
        }

        public DataValueType _buildGroupingKey(object item)
        {
            var dataValues = new List<DataValueType>();

            foreach (var dataFieldDefinition in _dataFieldDefinitions)
            {
                var value = dataFieldDefinition._getDataField()._toValue(item);
                dataValues.push(value);
            }

            // The values are joined with no separator. For example, field values 2020 and East
            // give the key 2020East.
            return dataValues.join("");
        }
    }
}
