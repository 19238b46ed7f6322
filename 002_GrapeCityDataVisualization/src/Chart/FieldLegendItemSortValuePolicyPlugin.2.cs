/*
 * Supplies a legend-item sort value taken from data fields. For a data-point legend item sorted by
 * a field definition, it collects the data slices of the item's related point views and merges
 * them into one slice over a shared items source. It then aggregates the definition's data field
 * with the definition's aggregate. The same instance acts as both builder and policy, because
 * _buildSortValuePolicy returns itself. Any other item or definition kind yields null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Properties;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class FieldLegendItemSortValuePolicyPlugin : ILegendItemSortValuePolicy, ILegendItemSortValuePolicyBuilder
    {
        /// <summary>
        /// Shared instance with name "field", type "legendItemSortValuePolicy" and priority 0.
        /// </summary>
        public static readonly FieldLegendItemSortValuePolicyPlugin defaultPlugin = new FieldLegendItemSortValuePolicyPlugin();

        public FieldLegendItemSortValuePolicyPlugin()
        {
            this.name = "field";
            this.type = "legendItemSortValuePolicy";
            this.priority = 0;
        }
        public ILegendItemSortValuePolicy _buildSortValuePolicy()
        {
            return this;
        }

        /// <summary>
        /// Only _ItemsDataSlices are merged, and a slice whose schema differs from the source
        /// already chosen is skipped; indexes are appended in order with duplicates kept, e.g.
        /// A(schema S,[0,1]), B(schema T,[2]), C(schema S,[3]) gives [0,1,3]. An empty list or one
        /// with no item slices returns null.
        /// </summary>
        private IDataSlices _mergeDataSlices(List<IDataSlices> slices)
        {
            List<int> indexList = new List<int>();
            _ItemsDataSource itemSource = null;

            foreach (var slice in slices)
            {
                if (!(slice is _ItemsDataSlices))
                {
                    continue;
                }
                _ItemsDataSlices item_slice = slice as _ItemsDataSlices;
                if (itemSource != null)
                {
                    if (!item_slice._itemsDataSource._schema.equalsWith(itemSource._schema))
                    {
                        continue;
                    }
                }
                // This is reassigned on every accepted slice, so the result is built on the last
                // matching slice's source, not the first.
                itemSource = item_slice._itemsDataSource;

                foreach (var index in (slice as _ItemsDataSlices)._indexes)
                {
                    indexList.push(index);
                }
            }

            if (itemSource != null)
            {
                return new _ItemsDataSlices(itemSource, indexList);
            }
            return null;
        }

        public DataValueType _buildSortValue(ILegendItemDataModel item, ISortDefinition sortDefinition)
        {
            if (item is IDataPointLegendItemDataModel)
            {
		        if (sortDefinition is IFieldSortDefinition)
		        {
                    var fieldsorttDefinition = sortDefinition as IFieldSortDefinition;
                    var dataPointItem = item as IDataPointLegendItemDataModel;
                    var pointViews = dataPointItem._getRelatedPointViews();
                    var sliceList = pointViews.map(s => s._getDataSlices());
                    var mergedSlice = this._mergeDataSlices(sliceList);

                    // mergedSlice is passed on as is, including null when no point view produced
                    // an items slice.
                    return _DataSlicesAggregate._defaultAggregate._aggregate(mergedSlice, fieldsorttDefinition._dataField, fieldsorttDefinition._aggregate);
		        }
            }
            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // Only these three interface names return this instance.
            if (name != "ILegendItemSortValuePolicyBuilder" && name != "ILegendItemSortValuePolicy" && name != "IPlugin")
            {
                return null;
            }
            return this;
        }
    }
}
