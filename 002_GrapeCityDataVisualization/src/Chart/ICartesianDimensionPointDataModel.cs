/*
 * A Cartesian point data model that adds one dimension value to the inherited detail.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianDimensionPointDataModel : ICartesianPointDataModel
    {
        DataValueType dimension { get; }
    }
}
