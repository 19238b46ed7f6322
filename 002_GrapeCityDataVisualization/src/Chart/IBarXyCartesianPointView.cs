/*
 * Declares an xy bar point view that is also a bar shape and takes part in update, scale and
 * ripple animations. It reports whether the point is a base line point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarXyCartesianPointView : IBarCartesianPointView,
        IGraphicsShapeView,
        IUpdateAnimationGraphicsShapeView,
        IAnimationGraphicsShapeView,
        IScaleAnimationGraphicsShapeView,
        IPathRippleAnimationGraphicsShapeView,
        IBarGraphicsShape
    {
        bool _isBaseLinePoint();
    }
}
