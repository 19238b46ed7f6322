/*
 * A Cartesian point that can report the dimension value of its category.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianCategoryPointData : ICartesianPointData
    {
        IDimensionValue _getCategoryDimensionValue();
    }
}
