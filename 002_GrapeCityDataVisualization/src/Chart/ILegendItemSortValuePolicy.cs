/*
 * Computes the value a legend item is sorted by, given an optional sort definition; a builder
 * creates the policy without any arguments.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemSortValuePolicy
    {
        DataValueType _buildSortValue(ILegendItemDataModel item, ISortDefinition? sortDefinition);
    }

    public interface ILegendItemSortValuePolicyBuilder : IQueryInterface
    {
        ILegendItemSortValuePolicy _buildSortValuePolicy();
    }
}
