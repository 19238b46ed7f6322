/*
 * Cartesian point data that reports its x dimension value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianXyPointData : ICartesianPointData
    {
        IDimensionValue _getXDimensionValue();
    }
}
