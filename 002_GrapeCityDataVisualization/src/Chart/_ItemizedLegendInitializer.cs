/*
 * Sorts the items of an itemized legend by each item's sort value when the legend definition
 * supplies a sort definition. Subclasses call _sortItems themselves, after the items have been
 * built.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _ItemizedLegendInitializer<TLegendDataModel, TLegendDefinition> : _LegendInitializer<TLegendDataModel, TLegendDefinition> where TLegendDataModel : class, IItemizedLegendDataModel, ISingleLegendDataModel where TLegendDefinition : class, ILegendDefinition
    {
        public _ItemizedLegendInitializer(TLegendDataModel legend, TLegendDefinition definition) : base(legend, definition)
        {
        }

        /// <summary>
        /// Leaves the item order untouched when there is no sort definition. For a field sort, it
        /// also stops unsorted when no sort-value policy can be built from the plot area's plugins.
        /// </summary>
        protected void _sortItems()
        {
            var sortDefinition = _definition._getSortDefinition();

            if (sortDefinition != null)
            {
                if (sortDefinition is IFieldSortDefinition)
                {
                    var plugins = _legend._getDefinition()._getPlotDefinition()._getPlotAreaOption().plugins;
                    var pluginCollection = _legend._getDefinition()._pluginCollection;
                    var provider = _BuildInLegendItemSortValueBuilderCollection._default()._buildLegendItemSortValuePolicy(plugins, pluginCollection);

                    if (provider == null)
                    {
                        return;
                    }
                }

                // Each item is cast to _BaseDataPointLegendItemDataModel, so any item of another
                // type would throw here.
                _legend._items().sort((first, second) =>
                {
                    var itemA = (_BaseDataPointLegendItemDataModel)(object)first;
                    var itemB = (_BaseDataPointLegendItemDataModel)(object)second;
                    var result = _DataValueTypeUtility._compare(itemA._getSortValue(), itemB._getSortValue());

                    // For a descending sort the comparison sign is flipped and ties stay at zero.
                    // For example, a compare result of 3 becomes -1.
                    if (sortDefinition._isAscending == false)
                    {
                        if (result > 0)
                        {
                            result = -1;
                        }
                        else if (result < 0)
                        {
                            result = 1;
                        }
                    }

                    return result;
                });
            }
        }
    }
}
