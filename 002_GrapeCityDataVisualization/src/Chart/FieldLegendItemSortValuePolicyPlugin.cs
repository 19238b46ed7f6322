/*
 * Supplies legend sort values computed from data fields. For a data-point legend item, it gathers
 * the data slices behind the item's related point views and merges those that share one items data
 * source schema. It then aggregates the sort definition's field over the merged slices. The same
 * instance serves as both the sort-value policy and its builder, and it answers interface queries
 * for either role and for the generic plugin role.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class FieldLegendItemSortValuePolicyPlugin:ILegendItemSortValuePolicy, ILegendItemSortValuePolicyBuilder
    {
        public static readonly FieldLegendItemSortValuePolicyPlugin defaultPlugin = new FieldLegendItemSortValuePolicyPlugin();
        public FieldLegendItemSortValuePolicyPlugin()
        {
            this.name = "FieldLegendItemSort";
            this.type = "legendItemSortValuePolicy";
            this.priority = 1;
        }

        /// <summary>
        /// The policy keeps no per-build state, so the builder hands back this same instance.
        /// </summary>
        public ILegendItemSortValuePolicy _buildSortValuePolicy()
        {
            return this;
        }
        /// <summary>
        /// Merges the slices into one set. Slices that are not items slices are skipped, the first
        /// items slices fix the data source, and later ones whose schema differs from it are
        /// skipped. For slices A (schema S), B (schema T) and C (schema S), the result holds A's
        /// indexes and then C's over A's source, with duplicates kept. Returns null when there are
        /// no items slices.
        /// </summary>
        private IDataSlices _buildDataSlices(List<IDataSlices> dataSlicesList)
        {
            var indexes = new List<int>();
            IItemsDataSource itemsDataSource = null;
            foreach (var dataSlices in dataSlicesList)
            {
                if (dataSlices is _ItemsDataSlices)
                {
                    var itemsDataSlices = dataSlices as _ItemsDataSlices;
                    if (itemsDataSource != null)
                    {
                        if (!itemsDataSlices._itemsDataSource._schema.equalsWith(itemsDataSource._schema))
                        {
                            continue;
                        }
                    }
                    itemsDataSource = itemsDataSlices._itemsDataSource;
                    foreach (var index in (dataSlices as _ItemsDataSlices)._indexes)
                    {
                        indexes.push(index);
                    }
                }                
            }
            if (itemsDataSource != null)
            {
                return new _ItemsDataSlices(itemsDataSource, indexes);
            }
            return null;
        }
        /// <summary>
        /// Returns null for items that are not data-point legend items and for sort definitions
        /// that are not field sorts. Otherwise it aggregates over the merged slices, which are null
        /// when no items slices were found.
        /// </summary>
        public DataValueType _buildSortValue(ILegendItemDataModel item, ISortDefinition sortDefinition)
        {
            if(item is IDataPointLegendItemDataModel)
            {
                if (sortDefinition is IFieldSortDefinition)
                {
                    var fieldSortDefinition = sortDefinition as IFieldSortDefinition;
                    var dataPointLegendItemDataModel = item as IDataPointLegendItemDataModel;
                    List<IPointView> relatedPointViews = dataPointLegendItemDataModel._getRelatedPointViews();

                    var itemsDataSlices = _buildDataSlices(relatedPointViews.map(a => a._getDataSlices()));
                    return _DataSlicesAggregate._defaultAggregate._aggregate(itemsDataSlices, fieldSortDefinition._dataField, fieldSortDefinition._aggregate);
                }
            }
            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "legendItemSortValuePolicy" || name == "legendItemSortValuePolicyBuilder" || name == "plugin")
                return this;
            return null;
        }
    }
}
