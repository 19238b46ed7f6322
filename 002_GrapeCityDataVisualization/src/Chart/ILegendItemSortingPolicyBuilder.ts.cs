/*
 * Queryable factory that builds the item sorting policy for a legend data model.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemSortingPolicyBuilder : IQueryInterface
    {
        ILegendItemSortingPolicy build(ILegendDataModel legend);
    }
}
