/*
 * Animation cache entry for a funnel point: keeps its funnel point view, the six corner points at
 * top, neck and bottom on each side, and the three widths at those levels.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IFunnelCartesianPointAnimationViewCache : ICartesianPointAnimationViewCache, IPointAnimationViewCache, IAnimationViewCache, IEquatable<IAnimationViewCache>
    {
        IFunnelPointView _getFunnelCartesianPointView();
        IPoint _getTopLeft();
        IPoint _getTopRight();
        IPoint _getNeckLeft();
        IPoint _getNeckRight();
        IPoint _getBottomLeft();
        IPoint _getBottomRight();
        double _getTopWidth();
        double _getNeckWidth();
        double _getBottomWidth();
    }
}
