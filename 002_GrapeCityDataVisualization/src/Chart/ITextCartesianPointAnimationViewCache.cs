/*
 * Animation cache for a Cartesian point that can also report an optional number.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextCartesianPointAnimationViewCache : ICartesianPointAnimationViewCache
    {
        double? _getNumber();
    }
}
