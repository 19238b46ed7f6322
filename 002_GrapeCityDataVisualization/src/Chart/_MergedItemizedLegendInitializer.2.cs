/*
 * Orders the items of a merged itemized legend by their sort values. Sorting only happens when the
 * first definition has a sort definition. For a field sort it also needs a sort-value policy built
 * from the plot area's plugins.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    public abstract class _MergedItemizedLegendInitializer<TLegendDataModel, TLegendDefinition, R> : _MergedLegendInitializer<TLegendDataModel, TLegendDefinition>
        where TLegendDataModel : _MergedItemizedLegendDataModel<R>
        where TLegendDefinition : ILegendDefinition
        where R : _BaseDataPointLegendItemDataModel
    {
        public _MergedItemizedLegendInitializer(TLegendDataModel mergedLegend, List<TLegendDefinition> definitions)
            : base(mergedLegend, definitions)
        {
        }

        protected void _sortItems()
        {
            // Only the first definition is consulted, so `_definitions` must hold at least one
            // entry.
            ISortDefinition sortDefinition = this._definitions[0]._getSortDefinition();
            if (sortDefinition != null)
            {
                if (sortDefinition is IFieldSortDefinition)
                {
                    List<IConfigPluginOption> pluginOptions = this._mergedLegend._getDefinition()._getPlotDefinition()._getPlotAreaOption().plugins;
                    PluginCollection pluginCollection = this._mergedLegend._getDefinition()._pluginCollection;
                    // The policy is used only as a gate here: its absence cancels sorting for
                    // field sorts, while other sort kinds skip this check.
                    ILegendItemSortValuePolicy policy = _BuildInLegendItemSortValueBuilderCollection._default()._buildLegendItemSortValuePolicy(pluginOptions, pluginCollection);

                    if (policy == null)
                    {
                        return;
                    }
                }

                // The comparer reads each item's `_getSortValue()` and compares the two with the
                // default data-value comparer.
                this._mergedLegend.__items.sort((R a, R b) =>
                {
                    double comparer = _DataValueTypeComparer._defaultDataValueTypeComparer._compare(a._getSortValue(), b._getSortValue());
                    // For descending order the sign is flipped and clamped to ±1, so a comparer
                    // result of 2.5 becomes -1, -0.7 becomes 1, and ties stay 0.
                    if (!sortDefinition._isAscending)
                    {
                        if (comparer > 0)
                        {
                            comparer = -1;
                        }
                        else if (comparer < 0)
                        {
                            comparer = 1;
                        }
                    }

                    return comparer;
                });
            }
        }
    }
}
