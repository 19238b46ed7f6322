/*
 * Animation cache for a Cartesian point that holds a nullable value and a dimension.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPointAnimationViewCache: IPointAnimationViewCache
    {
        double? _getValue();
        DataValueType _getDimension();
    }
}
