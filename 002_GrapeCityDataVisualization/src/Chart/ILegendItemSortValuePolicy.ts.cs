/*
 * Builds the value a legend item is sorted by under a sort definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemSortValuePolicy
    {
        DataValueType _buildSortValue(ILegendItemDataModel item, ISortDefinition sortDefinition);
    }
}
