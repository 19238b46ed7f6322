/*
 * Sorts the items of a merged itemized legend, using the sort definition of the first legend
 * definition in the list. The constructor only forwards the merged legend and its definitions to
 * the base initializer, and subclasses call _sortItems from their own steps.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _MergedItemizedLegendInitializer<
        TLegendDataModel,
        TLegendDefinition,
        R
    > :
    _MergedLegendInitializer<TLegendDataModel, TLegendDefinition>
    where TLegendDataModel : _MergedItemizedLegendDataModel<R>
    where TLegendDefinition : class, ILegendDefinition
    where R : _BaseDataPointLegendItemDataModel
    {
        public _MergedItemizedLegendInitializer(
           TLegendDataModel mergedLegend,
           List<TLegendDefinition> definitions
           ) : base(
               mergedLegend,
               definitions
       )
        {
        }
        protected void _sortItems()
        {
            // Only the first definition's sort settings apply to the whole merged legend.
            ISortDefinition sortDefinition = _definitions
            .get(0)
            ._getSortDefinition();
            if (sortDefinition != null)
            {
                // A field sort needs a sort value policy built from the plot area plugins and
                // plugin collection; when no policy is built, the items keep their current order.
                if (sortDefinition is IFieldSortDefinition)
                {
                    var plugins = _mergedLegend._getDefinition()._getPlotDefinition()._getPlotAreaOption().plugins;
                    var pluginCollection = _mergedLegend._getDefinition()._pluginCollection;
                    var policy = _BuildInLegendItemSortValueBuilderCollection._default()._buildLegendItemSortValuePolicy(plugins, pluginCollection);
                    if (policy == null)
                    {
                        return;
                    }
                }

                _mergedLegend
                .__items
                .sort((a, b) =>
                {
                    var result = _DataValueTypeUtility._compare(
                        a._getSortValue(), b._getSortValue()
                    );
                    // For descending order the comparison sign is flipped, so comparing 3 with 5
                    // gives 1 instead of -1, while equal values still give 0.
                    if (!sortDefinition._isAscending)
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
